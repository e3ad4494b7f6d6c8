/*
 * Delivers messages to registered actions. Register wraps each typed action in an untyped one and
 * appends it to a shared list. Send picks the entries that match the message's runtime type and
 * calls them synchronously, in the order they registered. An entry matches when its type is that
 * exact type, or a base of it when the entry asked for derived messages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using SOLLENO.MvvmCommon.Contracts;

namespace SOLLENO.MvvmCommon
{
    /// <summary>
    /// The one shared messenger that delivers messages to the actions registered for them.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IMessenger))]
    public class Messenger : IMessenger
    {
        private class Registration
        {
            public Type MessageType;
            public bool ReceiveDerivedMessages;
            public Action<object> Action;
        }

        private readonly List<Registration> registrations = new List<Registration>();

        public void Register<T>(object Recipient, Action<T> Action)
        {
            Register(Recipient, false, Action);
        }

        public void Register<T>(object Recipient, bool ReceiveDerivedMessages, Action<T> Action)
        {
            lock (registrations)
            {
                // The wrapper casts back to T, which cannot fail because Send only calls it with a
                // message whose type is T or derived from T.
                registrations.Add(new Registration { MessageType = typeof(T), ReceiveDerivedMessages = ReceiveDerivedMessages, Action = message => Action((T)message) });
            }
        }

        public void Send<T>(T Message)
        {
            // A null message has no runtime type, so the static type T is matched instead, and the
            // actions receive null.
            Type messageType = Message == null ? typeof(T) : Message.GetType();
            List<Registration> matching;
            // Matches are copied under the lock and called outside it. An action may then register
            // further actions without changing the list being walked, and those new actions see
            // only later sends.
            lock (registrations)
            {
                matching = registrations.Where(r => r.MessageType == messageType
                    || r.ReceiveDerivedMessages && r.MessageType.IsAssignableFrom(messageType)).ToList();
            }
            foreach (Registration registration in matching)
            {
                registration.Action(Message);
            }
        }
    }
}
