using System;

namespace SOLLENO.MvvmCommon.Contracts
{
    public interface IMessenger
    {
        /// <summary>
        /// Registers the action for messages of exactly type T.
        /// </summary>
        void Register<T>(object Recipient, Action<T> Action);

        /// <summary>
        /// Registers the action for messages of type T and, when ReceiveDerivedMessages is true,
        /// of every type derived from T.
        /// </summary>
        void Register<T>(object Recipient, bool ReceiveDerivedMessages, Action<T> Action);

        /// <summary>
        /// Calls every matching action at once, in the order they registered.
        /// </summary>
        void Send<T>(T Message);
    }
}
