using System;
using System.ComponentModel.Composition;
using System.Threading;
using SOLLENO.Common.Contracts;

namespace SOLLENO.Common.Services
{
    /// <summary>
    /// Runs actions on the synchronization context of the thread that created the service, the UI
    /// thread of a WPF program, or at once where that thread has none.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IAsyncService))]
    public class AsyncService : IAsyncService
    {
        private readonly SynchronizationContext uiContext = SynchronizationContext.Current;

        public void RunUiContext(Action Action)
        {
            if (uiContext == null)
                Action();
            else
                uiContext.Send(_ => Action(), null);
        }
    }
}
