/*
 * Drives the message box, input box and error list view models through the messenger, as the
 * dialog host would. Each test checks what a dialog shows, what it calls back and which open and
 * close messages it sends. Each test builds its own container through Compose. The constructor
 * logs every open and close message into dialogs for the final check.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SOLLENO.Common.Contracts;
using SOLLENO.Common.Messages;
using SOLLENO.DialogView.Domain.Constants;
using SOLLENO.DialogView.Domain.Messages;
using SOLLENO.DialogView.Domain.ViewModels;
using SOLLENO.MvvmCommon.Contracts;
using SOLLENO.MvvmCommon.Mef;
using Xunit;

namespace SOLLENO.Tests
{
    public class DialogTests
    {
        private readonly MvvmContainer container = ContainerTests.Compose();
        private readonly IMessenger messenger;
        private readonly List<string> dialogs = new List<string>();

        public DialogTests()
        {
            messenger = container.Get<IMessenger>();
            messenger.Register<OpenDialogMessage>(this, m => dialogs.Add((m.IsError ? "error " : "open ") + m.Name));
            messenger.Register<CloseDialogMessage>(this, m => dialogs.Add("close"));
        }

        [Fact]
        public void MessageBox_ShowsTheMessage_AndCallsBackOnOkAndCancel()
        {
            var viewModel = container.Get<MessageBoxDialogViewModel>();
            var results = new List<bool>();

            // The generic message with an int argument opens the message box as the plain message
            // does.
            messenger.Send(new MessageBoxDialogMessage<int> { Header = "H", Message = "M", OkText = "Yes", CancelText = "No", Callback = m => results.Add(m.IsCancel) });
            Assert.Equal(new[] { "H", "M", "Yes", "No" }, new[] { viewModel.Header, viewModel.Message, viewModel.OkText, viewModel.CancelText });
            Assert.True(viewModel.IsCancelVisible);
            viewModel.Ok.Execute(null);

            messenger.Send(new MessageBoxDialogMessage { Message = "M2", HasCancel = false, Callback = m => results.Add(m.IsCancel) });
            // The second message leaves Header, OkText and CancelText null, and the view model
            // keeps the earlier H, Yes and No.
            Assert.Equal(new[] { "H", "M2", "Yes", "No" }, new[] { viewModel.Header, viewModel.Message, viewModel.OkText, viewModel.CancelText });
            // HasCancel set to false hides the cancel button.
            Assert.False(viewModel.IsCancelVisible);
            viewModel.Cancel.Execute(null);

            // Ok calls back with IsCancel false and Cancel with true, once for each message.
            Assert.Equal(new[] { false, true }, results);
            Assert.Equal(new[] { "open " + DialogNames.MessageBoxDialog, "close", "open " + DialogNames.MessageBoxDialog, "close" }, dialogs);
        }

        [Fact]
        public void InputBox_ShowsTheDefault_AndHandsBackTheInput()
        {
            var viewModel = container.Get<InputBoxViewModel>();
            var results = new List<string>();
            var changed = new List<string>();
            viewModel.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            messenger.Send(new InputBoxDialogMessage<int> { Header = "H", Message = "M", DefaultInput = "D", Callback = m => results.Add(m.Input + " " + m.IsCancel) });
            // With no OkText or CancelText given, the input box shows OK and Cancel.
            Assert.Equal(new[] { "H", "M", "D", "OK", "Cancel" }, new[] { viewModel.HeaderText, viewModel.MessageText, viewModel.InputText, viewModel.OkText, viewModel.CancelText });
            viewModel.InputText = "typed";
            // Sending the message raises a change for InputText, then an empty name for all
            // properties. Typing then raises InputText again.
            Assert.Equal(new[] { "InputText", "", "InputText" }, changed);
            viewModel.Ok.Execute(null);

            // This message gives only CallbackAsync, and no Header or Message.
            messenger.Send(new InputBoxDialogMessage { DefaultInput = "D2", CallbackAsync = m => { results.Add(m.Input + " " + m.IsCancel); return Task.FromResult(0); } });
            viewModel.Cancel.Execute(null);

            // Ok hands back the typed text. Cancel hands back the default input that was left in
            // place.
            Assert.Equal(new[] { "typed False", "D2 True" }, results);
            Assert.Equal(new[] { "open " + DialogNames.InputBoxDialog, "close", "open " + DialogNames.InputBoxDialog, "close" }, dialogs);
        }

        [Fact]
        public void ErrorList_KeepsEveryError_AndBrowsesThem()
        {
            // The error list is built by hand, as in the example program, and it listens on this
            // test's messenger.
            var viewModel = new ErrorDialogViewModel(messenger, container.Get<IAsyncService>());
            Assert.Equal("No Errors", viewModel.Index);

            // The first error asks for the window and carries an exception with an inner
            // exception.
            messenger.Send(new ApplicationErrorMessage { ErrorMessage = "first", Exception = new Exception("outer", new Exception("inner")), OpenErrorWindow = true });
            messenger.Send(new ApplicationErrorMessage { HeaderText = "H", ErrorMessage = "second" });
            // Only the first error opened a dialog. The second error was only added to the list.
            Assert.Equal(new[] { "error " + DialogNames.ErrorDialog }, dialogs);

            // The first error gets the default header. Its text joins ErrorMessage and the outer
            // exception's message with a blank line.
            Assert.Equal(new[] { "Error 1 of 2", "Application Error", "first\n\nouter" }, new[] { viewModel.Index, viewModel.HeaderText, viewModel.MessageText });
            // The inner exception goes into the stack trace under a separator line.
            Assert.Contains("---------- Inner Exception ----------\n\ninner", viewModel.StackTrace);
            Assert.False(viewModel.Previous.CanExecute(null));
            viewModel.Next.Execute(null);
            // An error without an exception shows its own header and an empty stack trace.
            Assert.Equal(new[] { "Error 2 of 2", "H", "second", "" }, new[] { viewModel.Index, viewModel.HeaderText, viewModel.MessageText, viewModel.StackTrace });
            Assert.False(viewModel.Next.CanExecute(null));

            viewModel.Clear.Execute(null);
            // Clear removes one error and leaves one of one.
            Assert.Equal("Error 1 of 1", viewModel.Index);
            // Ok closes the dialog, which logs one close.
            viewModel.Ok.Execute(null);
            viewModel.Clear.Execute(null);
            // Clearing the last error empties every shown field and sends a second close.
            Assert.Equal(new[] { "No Errors", "", "" }, new[] { viewModel.Index, viewModel.HeaderText, viewModel.MessageText });
            // With nothing left, Clear can no longer run.
            Assert.False(viewModel.Clear.CanExecute(null));
            Assert.Equal(new[] { "error " + DialogNames.ErrorDialog, "close", "close" }, dialogs);
        }
    }
}
