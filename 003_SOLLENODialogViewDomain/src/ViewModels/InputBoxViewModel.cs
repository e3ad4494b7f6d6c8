#region Using Directives

using System.ComponentModel.Composition;
using System.Threading.Tasks;
using SOLLENO.DialogView.Domain.Constants;
using SOLLENO.DialogView.Domain.Contracts;
using SOLLENO.DialogView.Domain.Messages;
using SOLLENO.MvvmCommon;
using SOLLENO.MvvmCommon.Contracts;

#endregion

namespace SOLLENO.DialogView.Domain.ViewModels
{
    /// <summary>
    /// Represent a view models for an input box view
    /// </summary>
    [ViewModel("SOLLENO.DialogView.InputBoxViewModel")]
    [Export]
    public class InputBoxViewModel : ObservableObject, IDialogViewModel
    {
        #region Fields and Properties

        #region message

        /// <summary>
        /// Storage for the current message
        /// </summary>
        private InputBoxDialogMessage message;
    
        #endregion

        #region messenger

        /// <summary>
        /// Locally cached reference to the messenger.
        /// </summary>
        private readonly IMessenger messenger;

        #endregion //messenger

        #region HeaderText

        /// <summary>
        /// Gets the message header text if there is a current message.
        /// </summary>
        public string HeaderText { get { return message.Header; } }

        #endregion

        #region MessageText

        /// <summary>
        /// Gets the message body if there is a current message.
        /// </summary>
        public string MessageText { get { return message.Message; } }

        #endregion     
   
        #region InputText

        /// <summary>
        /// Storage for the text input
        /// </summary>
        private string inputText;

        /// <summary>
        /// Gets/sets the text input from the user
        /// </summary>
        public string InputText
        {
            get { return inputText; }
            set
            {
                if( inputText == value )
                    return;

                inputText = value;
                RaisePropertyChanged(() => InputText);
            }
        }

        #endregion

        #region OkText

        /// <summary>
        /// Gets the OK text
        /// </summary>
        public string OkText { get { return message.OkText ?? "OK"; } }

        #endregion     
   
        #region CancelText

        /// <summary>
        /// Gets the Cancel text
        /// </summary>
        public string CancelText { get { return message.CancelText ?? "Cancel"; } }

        #endregion

        #endregion     
   
        #region Constructor

        /// <summary>
        /// Instantiates a new instance of the class
        /// </summary>
        public InputBoxViewModel()
        {
            // Fixed sample text gives the designer something to show; no messenger is set.
            message = new InputBoxDialogMessage { Header = "Header", Message = "Message Body", DefaultInput = "Default Input Text"};
        }

        /// <summary>
        /// Instantiates a new instance of the class
        /// </summary>
        [ImportingConstructor]
        public InputBoxViewModel( IMessenger Messenger )
        {
            messenger = Messenger;
            // An empty message keeps the getters from hitting null before the first request
            // arrives.
            message = new InputBoxDialogMessage();
            registerMessages();
        }

        /// <summary>
        /// Registers all messages applicable
        /// </summary>
        private void registerMessages()
        {
            // The extra true argument is passed to the messenger's Register; its meaning is
            // decided by that messenger.
            messenger.Register<InputBoxDialogMessage>(this, true, onInputBoxDialog);
        }

        /// <summary>
        /// Handles an InputBoxDialogMessage
        /// </summary>
        /// <param name="inputMessage">The message</param>
        private void onInputBoxDialog(InputBoxDialogMessage inputMessage)
        {
            message = inputMessage;
            // The default input is set before the open request, so the box shows it straight away.
            InputText = message.DefaultInput;            

            messenger.Send(new OpenDialogMessage { Name = DialogNames.InputBoxDialog });
            // Refreshes the header, message and button text bound to the replaced message.
            RaisePropertyChanged();
        }
        
        #endregion     

        #region Ok

        /// <summary>
        /// Registers the ok button
        /// </summary>
        public RelayCommandAsync Ok { get { return new RelayCommandAsync(okExecute); } }

        /// <summary>
        /// Executes the ok command
        /// </summary>
        private async Task okExecute()
        {
            // The dialog is closed before the result is written and the callback runs, so a
            // callback may open a new dialog.
            messenger.Send( new CloseDialogMessage() );
            message.Input = inputText;
            message.IsCancel = false;

            // When both are set only the synchronous Callback runs; CallbackAsync is skipped.
            if( message.Callback != null )
                message.Callback(message);
            else if( message.CallbackAsync != null )
                await message.CallbackAsync(message);
        }

        #endregion

        #region Cancel

        /// <summary>
        /// Registers the cancel button
        /// </summary>
        public RelayCommandAsync Cancel { get { return new RelayCommandAsync(cancelExecute); } }

        /// <summary>
        /// Executes the cancel command
        /// </summary>
        private async Task cancelExecute()
        {
            messenger.Send( new CloseDialogMessage() );
            // On cancel the typed text is still passed back, so callers must check IsCancel.
            message.Input = inputText;
            message.IsCancel = true;

            if( message.Callback != null )
                message.Callback(message);
            else if( message.CallbackAsync != null )
                await message.CallbackAsync(message);
        }

        #endregion
    }
}
