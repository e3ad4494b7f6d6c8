using System;

namespace SOLLENO.Common.Contracts
{
    public interface IAsyncService
    {
        /// <summary>
        /// Runs the action on the user interface context.
        /// </summary>
        void RunUiContext(Action Action);
    }
}
