namespace SOLLENO.Common.Messages
{
    /// <summary>
    /// The base of every message sent through the messenger.
    /// </summary>
    public abstract class MessageBase
    {
        /// <summary>
        /// Gets/sets whether the message has been handled; every message of the parts starts unhandled.
        /// </summary>
        public bool Handled { get; set; }

        protected MessageBase(bool Handled)
        {
            this.Handled = Handled;
        }
    }
}
