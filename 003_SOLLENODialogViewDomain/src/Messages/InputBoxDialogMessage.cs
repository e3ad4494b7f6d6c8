#region Using Directives

using System;
using SOLLENO.Common.Messages;
using System.Threading.Tasks;

#endregion

namespace SOLLENO.DialogView.Domain.Messages
{
    /// <summary>
    /// Represents a dialog message used to request an InputBox view
    /// </summary>
    public class InputBoxDialogMessage : MessageBase
    {
        #region Properties

        /// <summary>
        /// Gets/sets whether the user had canceled out of the dialog box or not
        /// </summary>
        public bool IsCancel { get; set; }

        #region Header

        /// <summary>
        /// Gets/sets the header message
        /// </summary>
        public string Header { get; set; }

        #endregion

        #region Message

        /// <summary>
        /// Gets or sets the body message
        /// </summary>
        public string Message { get; set; }

        #endregion

        #region Default Input

        /// <summary>
        /// Gets or sets the default input text
        /// </summary>
        public string DefaultInput { get; set; }

        #endregion

        #region Input

        /// <summary>
        /// Gets/sets the input text
        /// </summary>
        public string Input { get; set; }

        #endregion     
   
        #region Ok Text

        /// <summary>
        /// Gets or sets the custom ok text
        /// </summary>
        public string OkText { get; set; }

        #endregion

        #region Cancel Text

        /// <summary>
        /// Gets or sets the custom cancel text
        /// </summary>
        public string CancelText { get; set; }

        #endregion     
   
        #region Callback

        /// <summary>
        /// Gets or sets the callback handler for when the ok or cancel buttons are pressed.
        /// </summary>
        /// <value>The callback to the delegated method that will be called when the ok button is pressed.</value>
        public Action<InputBoxDialogMessage> Callback { get; set; }

        #endregion

        #region CallbackAsync

        /// <summary>
        /// Gets/sets theoptional async callback for when the user presses ok or cancel
        /// </summary>
        public Func<InputBoxDialogMessage, Task> CallbackAsync { get; set; }   

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Instantializes a new instance of the class
        /// </summary>
        public InputBoxDialogMessage() : base(false) {  }

        #endregion     
    }

    /// <summary>
    /// Encapsulates an input box message but adds a generic type for the payload
    /// </summary>
    /// <typeparam name="T">The type of the payload</typeparam>
    public class InputBoxDialogMessage<T> : InputBoxDialogMessage
    {
        #region Properties

        /// <summary>
        /// Gets/sets the payload
        /// </summary>
        public T Payload { get; set; }

        #endregion
    }
}
