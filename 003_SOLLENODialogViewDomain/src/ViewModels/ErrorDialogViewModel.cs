#region Using Directives

using System.Text;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using SOLLENO.Common.Extensions;
using SOLLENO.Common.Messages;
using SOLLENO.DialogView.Domain.Constants;
using SOLLENO.DialogView.Domain.Contracts;
using SOLLENO.DialogView.Domain.Messages;
using SOLLENO.MvvmCommon;
using SOLLENO.MvvmCommon.Contracts;
using SOLLENO.Common.Contracts;

#endregion

namespace SOLLENO.DialogView.Domain.ViewModels
{
    /// <summary>
    /// A view model that displays application errors.
    /// </summary>
    [ViewModel("SOLLENO.DialogView.ErrorDialogViewModel")]
    [Export]
    public class ErrorDialogViewModel : ObservableObject, IDialogViewModel
    {
        #region Fields and Properties

        #region Index

        /// <summary>
        /// Storage for the index in the list of errors being shown.
        /// </summary>
        private int index;

        /// <summary>
        /// Gets the tracing index for the view model.
        /// </summary>
        public string Index
        {
            // Shown to the user as one-based, e.g. index 0 of 3 errors reads "Error 1 of 3".
            get
            {
                if( errors.Count == 0 )
                    return "No Errors";

                return string.Format("Error {0} of {1}", index + 1, errors.Count);
            }
        }

        #endregion

        #region errors

        /// <summary>
        /// The collection of errors being kept track of and viewed by the user.
        /// </summary>
        private readonly List<ApplicationErrorMessage> errors;
        #endregion
        #region HeaderText

        /// <summary>
        /// Gets the header for the message.
        /// </summary>
        public string HeaderText
        {
            // A null header on the error falls back to "Application Error"; an empty list gives an
            // empty string.
            get { return errors.Count > 0 ? errors[index].HeaderText ?? "Application Error" : string.Empty; }
        }

        #endregion
        #region MessageText

        /// <summary>
        /// Gets the message of the exception.
        /// </summary>
        public string MessageText
        {
            get
            {
                if( errors.Count <= 0 )
                    return string.Empty;

                // With no exception only the error's own text is shown, which may itself be null.
                if( errors[index].Exception == null )
                    return errors[index].ErrorMessage;

                // The blank-line separator is added only when there is error text, so an exception
                // alone is not led by blank lines.
                return string.Format("{0}{1}{2}",
                                     errors[index].ErrorMessage,
                                     string.IsNullOrEmpty(errors[index].ErrorMessage) ? string.Empty : "\n\n",
                                     errors[index].Exception.Message);
            }
        }

        #endregion

        #region Visibility

        /// <summary>
        /// Gets the vbisibility of the stack trace
        /// </summary>
        public bool StackTraceVisibility
        {
            // Drives Visibility below; the stack trace area appears only for errors that carry an
            // exception.
            get { return errors.Count > 0 && errors[index].Exception != null; }
        }

        /// <summary>
        /// Gets the visibility for the control that hosts the stack trace.
        /// </summary>
        public Visibility Visibility
        {
            get { return StackTraceVisibility ? Visibility.Visible : Visibility.Collapsed; }
        }

        #endregion

        #region StackTrace

        /// <summary>
        /// Gets the stack trace from the error.
        /// </summary>
        public string StackTrace
        {
            get
            {
                if( errors.Count == 0 || errors[index].Exception == null )
                    return string.Empty;

                StringBuilder sb = new StringBuilder();
                System.Exception ex = errors[index].Exception;

                do
                {
                    // Reference comparison marks every exception after the outer one, so the
                    // separator comes before each inner exception only.
                    if( ex != errors[index].Exception )
                        sb.Append("\n\n---------- Inner Exception ----------\n\n");

                    // Walks the whole InnerException chain, outermost first, e.g. an exception
                    // with two nested inners yields three sections.
                    sb.AppendFormat("{0}\n\n{1}", ex.Message, ex.StackTrace);
                    ex = ex.InnerException;
                } while( ex != null );

                return sb.ToString();
            }
        }

        #endregion

        #region messenger

        /// <summary>
        /// A private reference to the Messenger for this ViewModel.
        /// </summary>
        private readonly IMessenger messenger;

        #endregion //messenger

        #region AsyncService

        /// <summary>
        /// Reference to the async service
        /// </summary>
        readonly IAsyncService asyncService;

        #endregion

        #endregion //Fields and Properties

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ErrorDialogViewModel class.
        /// </summary>
        public ErrorDialogViewModel() { errors = new List<ApplicationErrorMessage>(); }

        /// <summary>
        /// Initializes a new instance of the ErrorDialogViewModel class.
        /// </summary>
        /// <param name="Messenger">The Messenger for this ViewModel.</param>
        [ImportingConstructor]
        public ErrorDialogViewModel(IMessenger Messenger, IAsyncService AsyncService)
        {
            errors = new List<ApplicationErrorMessage>();
            messenger = Messenger;
            asyncService = AsyncService;
            registerMessages();
        }

        /// <summary>
        /// Registers all applicable messages
        /// </summary>
        private void registerMessages()
        {
            messenger.Register<ApplicationErrorMessage>(this, onApplicationError);
        }

        /// <summary>
        /// Handles an ApplicationErrorMessage
        /// </summary>
        /// <param name="message">The message</param>
        private void onApplicationError(ApplicationErrorMessage message)
        {
            // Errors may arrive off the UI thread, so the list is only changed under this lock.
            lock(errors)
            {
                errors.Add(message);
            }

            // Property change notice and opening the dialog are moved onto the UI context because
            // the message may come from another thread.
            asyncService.RunUiContext(() =>
            {
                // With no property name, all bindings refresh at once, which covers Index, text
                // and stack trace together.
                RaisePropertyChanged();

                // Errors are always stored; the window opens only when the sender asks, leaving
                // the rest to be browsed later.
                if ( message.OpenErrorWindow )
                    messenger.Send( new OpenDialogMessage () {Name = DialogNames.ErrorDialog, IsError = true} );
            }  );
        }

        #endregion //Constructor

        #region Methods

        #region Clear

        /// <summary>
        /// Defines an ICommand that will clear the current error.
        /// </summary>
        public RelayCommand Clear
        {
            get
            {
                // A new command object is built on each read, so bindings get a fresh instance
                // each time.
                return new RelayCommand(clearExecute, clearCanExecute);
            }
        }

        /// <summary>
        /// Defines the method to be called when the Clear command is invoked.
        /// </summary>
        private void clearExecute()
        {
            if( errors.Count == 0 )
                return;

            lock(errors)
            {
                errors.RemoveAt(index);
                // Removing the last entry moves the index back one, e.g. removing index 2 of 3
                // leaves index 1 of 2.
                if( index >= errors.Count )
                    index = errors.Count - 1;

                // When the list empties, the index is reset to 0 and the dialog closes instead of
                // showing an empty error.
                if( errors.Count == 0 )
                {
                    index = 0;
                    messenger.Send( new CloseDialogMessage () );
                }
                else
                    RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Defines the method to be called to determine if the Clear command can be executed.
        /// </summary>
        private bool clearCanExecute()
        {
            return errors.Count > 0;
        }

        #endregion //Clear


        #region Previous

        /// <summary>
        /// Defines an ICommand to move to the previous error.
        /// </summary>
        public RelayCommand Previous
        {
            get
            {
                return new RelayCommand(previousExecute, previousCanExecute);
            }
        }

        /// <summary>
        /// Defines the method to be called when the Previous command is invoked.
        /// </summary>
        private void previousExecute()
        {
            if( errors.Count == 0 )
                return;

            // The index is not bounds checked here; previousCanExecute keeps it at 0 or above.
            index--;
            RaisePropertyChanged();
        }

        /// <summary>
        /// Defines the method to be called to determine whether the Previous command is executable.
        /// </summary>
        private bool previousCanExecute()
        {
            return errors.Count > 0 && index > 0;
        }

        #endregion //Previous

        #region Next

        /// <summary>
        /// Defines an ICommand that moves to the next item
        /// </summary>
        public RelayCommand Next
        {
            get
            {
                return new RelayCommand(nextExecute, nextCanExecute);
            }
        }

        /// <summary>
        /// Defines the method to be called when the Next command is invoked.
        /// </summary>
        private void nextExecute()
        {
            if( errors.Count == 0 )
                return;

            // The index is not bounds checked here; nextCanExecute keeps it below the count.
            index++;
            RaisePropertyChanged();
        }

        /// <summary>
        /// Defines the method to be called to determine whether the Next command is executable.
        /// </summary>
        private bool nextCanExecute()
        {
            return errors.Count > 0 && index < errors.Count - 1;
        }

        #endregion //Next

        #region Ok

        /// <summary>
        /// Defines an ICommand that closes the dialog
        /// </summary>
        public RelayCommand Ok
        {
            get
            {
                return new RelayCommand(okExecute);
            }
        }

        /// <summary>
        /// Defines the method to be called when the Ok command is invoked.
        /// </summary>
        private void okExecute()
        {
            // Closing leaves all errors in place, so they can be seen again the next time the
            // dialog opens.
            messenger.Send( new CloseDialogMessage () );
        }

        #endregion //Ok



        #region ClearAll

        /// <summary>
        /// Defines an ICommand that removes all errors
        /// </summary>
        public RelayCommand ClearAll
        {
            get
            {
                return new RelayCommand(clearAllExecute, clearAllCanExecute);
            }
        }

        /// <summary>
        /// Defines the method to be called when the ClearAll command is invoked.
        /// </summary>
        private void clearAllExecute()
        {
            lock(errors)
            {
                errors.Clear();
                // The index goes back to 0 so the getters stay in range when the next error
                // arrives.
                index = 0;
                messenger.Send( new CloseDialogMessage () );

            }
        }

        /// <summary>
        /// Defines the method to be called to determine whether the ClearAll command is executable.
        /// </summary>
        private bool clearAllCanExecute()
        {
            return errors.Count > 0;
        }

        #endregion

        #endregion //Methods
    }
}
