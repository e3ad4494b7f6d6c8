#region Using Directives

using System.ComponentModel.Composition;
using SOLLENO.DialogView.Domain.Constants;
using SOLLENO.DialogView.Domain.Contracts;
using SOLLENO.DialogView.Domain.Messages;
using SOLLENO.MvvmCommon;
using SOLLENO.MvvmCommon.Contracts;

#endregion

namespace SOLLENO.DialogView.Domain.ViewModels
{
    /// <summary>
    /// A dialog view model for displaying a message box style view
    /// </summary>
    [ViewModel("SOLLENO.DialogView.MessageBoxDialogViewModel")]
    [Export]
    public class MessageBoxDialogViewModel : ObservableObject, IDialogViewModel
    {
        #region Fields and Properties

        #region headerText

        /// <summary>
        /// Text for the header of the dialog
        /// </summary>
        private string headerText = "Message";

        #endregion

        #region okText

        /// <summary>
        /// Text for the okay button
        /// </summary>
        private string okText = "OK";

        #endregion

        #region cancelText

        /// <summary>
        /// Text for the cancel button
        /// </summary>
        private string cancelText = "Cancel";

        #endregion     
   
        #region dialogMessage

        /// <summary>
        /// Storage for the current message
        /// </summary>
        private MessageBoxDialogMessage dialogMessage;

        #endregion

        #region messenger

        /// <summary>
        /// Locally cached reference to the messenger.
        /// </summary>
        private readonly IMessenger messenger;

        #endregion //messenger

        #region Header

        /// <summary>
        /// Gets the header when appropriate
        /// </summary>
        public string Header
        {
            // Header and button texts keep the last non-empty values sent; an empty or null value
            // leaves the earlier text in place.
            get { return headerText; }
        }

        #endregion     
   
        #region Message

        /// <summary>
        /// Gets the message when appropriate
        /// </summary>
        public string Message
        {
            get { return dialogMessage.Message; }
        }

        #endregion

        #region OkText

        /// <summary>
        /// Gets the text for the ok button
        /// </summary>
        public string OkText
        {
            get { return okText; }
        }

        #endregion     
   
        #region CancelText

        /// <summary>
        /// Gets the text for the cancel button
        /// </summary>
        public string CancelText
        {
            get { return cancelText; }
        }

        #endregion

        #region IsCancelVisible

        /// <summary>
        /// Gets whether the cancel button is visible or not
        /// </summary>
        public bool IsCancelVisible { get { return dialogMessage.HasCancel; } }

        #endregion


        #endregion     

        #region Constructor

        /// <summary>
        /// Instantiates a new instance of the class
        /// </summary>
        public MessageBoxDialogViewModel() { dialogMessage = new MessageBoxDialogMessage { HasCancel = true}; }

        /// <summary>
        /// Instantiates a new instance of the class
        /// </summary>
        /// <param name="Messenger">The messenger</param>
        [ImportingConstructor]
        public MessageBoxDialogViewModel( IMessenger Messenger )
        {
            dialogMessage = new MessageBoxDialogMessage { HasCancel = true};
            messenger = Messenger;

            registerMessages();
        }

        /// <summary>
        /// Registers messages as appropriate
        /// </summary>
        private void registerMessages()
        {
            messenger.Register<MessageBoxDialogMessage>(this, true, onDialogMessage);
        }

        /// <summary>
        /// Handles a MessageBoxDialogMessage
        /// </summary>
        /// <param name="message">The message</param>
        private void onDialogMessage(MessageBoxDialogMessage message)
        {
            if( message == null )
                return;

            // Empty values are skipped, so a custom text from an earlier message carries over to
            // later ones.
            if( !string.IsNullOrEmpty(message.Header) )
                headerText = message.Header;

            if( !string.IsNullOrEmpty(message.OkText) )
                okText = message.OkText;

            if( !string.IsNullOrEmpty(message.CancelText) )
                cancelText = message.CancelText;

            dialogMessage = message;
            // Refreshes all bindings before the open request, so the dialog shows the new text.
            RaisePropertyChanged();

            messenger.Send(new OpenDialogMessage { Name = DialogNames.MessageBoxDialog });
        }

        #endregion      
   
        #region Ok

        /// <summary>
        /// Registers the ok button
        /// </summary>
        public RelayCommand Ok { get { return new RelayCommand(okExecute); } }

        /// <summary>
        /// Executes the ok command
        /// </summary>
        private void okExecute()
        {
            messenger.Send( new CloseDialogMessage() );
            // IsCancel is set on the caller's own message object, which the callback receives
            // back.
            dialogMessage.IsCancel = false;

            if( dialogMessage.Callback != null )
                dialogMessage.Callback(dialogMessage);
        }

        #endregion

        #region Cancel

        /// <summary>
        /// Registers the cancel button
        /// </summary>
        public RelayCommand Cancel { get { return new RelayCommand(cancelExecute); } }

        /// <summary>
        /// Executes the cancel command
        /// </summary>
        private void cancelExecute()
        {
            // The dialog closes before the callback runs, so the callback may safely open another
            // dialog.
            messenger.Send( new CloseDialogMessage() );
            dialogMessage.IsCancel = true;

            if( dialogMessage.Callback != null )
                dialogMessage.Callback(dialogMessage);
        }    

        #endregion
    }
}
