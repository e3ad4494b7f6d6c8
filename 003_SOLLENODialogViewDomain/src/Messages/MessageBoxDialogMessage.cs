#region Using Directives

using System;
using SOLLENO.Common.Messages;

#endregion

namespace SOLLENO.DialogView.Domain.Messages
{
    /// <summary>
    /// Creats a dialog that will display a message to the user with ok and cancel buttons and allows
    /// registration of a callback that will be raised when ok or cancel are pressed
    /// </summary>
    public class MessageBoxDialogMessage : MessageBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the MessageBoxDialogMessage class.
        /// </summary>
        public MessageBoxDialogMessage() : base(false) { HasCancel = true; }

        #endregion //Constructor     

        #region Properties

        /// <summary>
        /// Gets/sets whether the user had canceled out of the dialog box or not
        /// </summary>
        public bool IsCancel { get; set; }

        /// <summary>
        /// Gets or sets the header text
        /// </summary>
        public string Header { get; set; }

        /// <summary>
        /// Gets or sets the body message
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the custom ok text
        /// </summary>
        public string OkText { get; set; }

        /// <summary>
        /// Gets or sets the custom cancel text
        /// </summary>
        public string CancelText { get; set; }

        /// <summary>
        /// Gets or sets whether the dialog offers a cancel button
        /// </summary>
        public bool HasCancel { get; set; }

        #endregion

        #region Callback

        /// <summary>
        /// Gets or sets the callback handler for when the ok or cancel buttons are pressed.
        /// </summary>
        /// <value>The callback to the delegated method that will be called when the ok button is pressed.</value>
        public Action<MessageBoxDialogMessage> Callback { get; set; }

        #endregion
    }

    /// <summary>
    /// A typed version of the message box so that a callback can have a fully typed generic payload.
    /// </summary>
    /// <typeparam name="T">The type of the payload.</typeparam>
    public class MessageBoxDialogMessage<T> : MessageBoxDialogMessage
    {
        #region Payload

        /// <summary>
        /// Gets or sets the generic payload for the message.
        /// </summary>
        public T Payload { get; set; }

        #endregion //Payload
    }
}
