/*
 * Checks how Messenger matches registrations to the runtime type of each message it sends.
 */
using System.Collections.Generic;
using SOLLENO.DialogView.Domain.Messages;
using SOLLENO.MvvmCommon;
using Xunit;

namespace SOLLENO.Tests
{
    public class MessengerTests
    {
        [Fact]
        public void Send_ReachesExactRegistrations_AndDerivedOnlyWhenAsked()
        {
            var messenger = new Messenger();
            var received = new List<string>();
            messenger.Register<InputBoxDialogMessage>(this, m => received.Add("exact " + m.Header));
            messenger.Register<InputBoxDialogMessage>(this, true, m => received.Add("derived " + m.Header));
            messenger.Register<MessageBoxDialogMessage>(this, true, m => received.Add("other " + m.Header));

            messenger.Send(new InputBoxDialogMessage { Header = "base" });
            messenger.Send(new InputBoxDialogMessage<int> { Header = "typed", Payload = 1 });

            // The base message reaches the exact registration and the derived registration in
            // registration order. The typed message reaches only the derived one. The
            // MessageBoxDialogMessage registration receives neither message.
            Assert.Equal(new[] { "exact base", "derived base", "derived typed" }, received);
        }
    }
}
