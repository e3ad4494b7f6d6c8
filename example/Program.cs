/*
 * Runs the dialog view models without a window. It composes the messenger, the async service and
 * two dialog view models from a type catalog, and builds the error list by hand. It then reads
 * commands from standard input, one line at a time, until the input ends. Each command either
 * sends a message that opens a dialog or executes a command of the open dialog. It then prints the
 * view model's properties, so the effect can be seen. Open and close messages are logged and
 * record which dialog is open, and that decides what ok and cancel act on.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows.Input;
using SOLLENO.Common.Contracts;
using SOLLENO.Common.Messages;
using SOLLENO.Common.Services;
using SOLLENO.DialogView.Domain.Constants;
using SOLLENO.DialogView.Domain.Messages;
using SOLLENO.DialogView.Domain.ViewModels;
using SOLLENO.MvvmCommon;
using SOLLENO.MvvmCommon.Contracts;
using SOLLENO.MvvmCommon.Mef;

namespace SOLLENO.Example
{
    /// <summary>
    /// Drives the dialogs with commands read from standard input, one a line, and prints what they show.
    /// </summary>
    public static class Program
    {
        private const string Commands = "commands: message HEADER|TEXT, input HEADER|TEXT|DEFAULT, ok [TEXT], cancel, error TEXT, next, previous, clear, clearall";

        public static void Main()
        {
            var container = new MvvmContainer();
            container.Initialize(() => new TypeCatalog(typeof(Messenger), typeof(AsyncService),
                typeof(MessageBoxDialogViewModel), typeof(InputBoxViewModel)));
            var messenger = container.Get<IMessenger>();
            var messageBox = container.Get<MessageBoxDialogViewModel>();
            var inputBox = container.Get<InputBoxViewModel>();
            // MEF cannot scan the error list under Mono, so it is built with the container's parts.
            var errorList = new ErrorDialogViewModel(messenger, container.Get<IAsyncService>());

            // Holds the name of the dialog opened last, or null after a close.
            string openDialog = null;
            // The messenger itself serves as the recipient. The action prints the dialog name and
            // whether the dialog is an error dialog.
            messenger.Register<OpenDialogMessage>(messenger, m => { openDialog = m.Name; Console.WriteLine("open {0}{1}", m.Name, m.IsError ? " (error)" : ""); });
            messenger.Register<CloseDialogMessage>(messenger, m => { openDialog = null; Console.WriteLine("close"); });

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // The first space splits the command word from its text. With no space, text is
                // null and parts holds one empty string. For example, "input Name|Enter a
                // name|Bob" gives the command input and the three parts Name, Enter a name and
                // Bob.
                int space = line.IndexOf(' ');
                string command = space < 0 ? line : line.Substring(0, space);
                string text = space < 0 ? null : line.Substring(space + 1);
                string[] parts = (text ?? "").Split('|');
                switch (command)
                {
                    case "message":
                        // ElementAtOrDefault gives null for a missing part, so "message H" sends a
                        // null Message.
                        messenger.Send(new MessageBoxDialogMessage { Header = parts[0], Message = parts.ElementAtOrDefault(1),
                            Callback = m => Console.WriteLine("callback: IsCancel={0}", m.IsCancel) });
                        // Send calls its actions synchronously, so the view model already holds
                        // the message's values when they are printed.
                        Console.WriteLine("Header={0} Message={1} OkText={2} CancelText={3}", messageBox.Header, messageBox.Message, messageBox.OkText, messageBox.CancelText);
                        break;
                    case "input":
                        messenger.Send(new InputBoxDialogMessage { Header = parts[0], Message = parts.ElementAtOrDefault(1), DefaultInput = parts.ElementAtOrDefault(2),
                            Callback = m => Console.WriteLine("callback: Input={0} IsCancel={1}", m.Input, m.IsCancel) });
                        Console.WriteLine("HeaderText={0} MessageText={1} InputText={2}", inputBox.HeaderText, inputBox.MessageText, inputBox.InputText);
                        break;
                    case "ok":
                    case "cancel":
                        bool ok = command == "ok";
                        // Typed text replaces the input only when an input box is open. A bare ok
                        // keeps the current input.
                        if (ok && text != null && openDialog == DialogNames.InputBoxDialog)
                            inputBox.InputText = text;
                        // Only Ok is mapped for the error dialog. Cancel there, or any command
                        // with no dialog open, finds no button.
                        ICommand button = openDialog == DialogNames.MessageBoxDialog ? (ok ? messageBox.Ok : (ICommand)messageBox.Cancel)
                            : openDialog == DialogNames.InputBoxDialog ? (ok ? inputBox.Ok : (ICommand)inputBox.Cancel)
                            : openDialog == DialogNames.ErrorDialog && ok ? errorList.Ok : null;
                        if (button == null)
                            Console.WriteLine("no open dialog has {0}", command);
                        else
                            button.Execute(null);
                        break;
                    case "error":
                        // OpenErrorWindow asks for the error dialog to open. HeaderText stays
                        // null.
                        messenger.Send(new ApplicationErrorMessage { ErrorMessage = text, OpenErrorWindow = true });
                        Console.WriteLine("Index={0} HeaderText={1} MessageText={2}", errorList.Index, errorList.HeaderText, errorList.MessageText);
                        break;
                    case "next":
                    case "previous":
                    case "clear":
                    case "clearall":
                        ICommand listCommand = command == "next" ? errorList.Next : command == "previous" ? errorList.Previous
                            : command == "clear" ? errorList.Clear : errorList.ClearAll;
                        // CanExecute is checked first, as a button would check it. Next at the
                        // last error, or clear on an empty list, is reported instead of run.
                        if (listCommand.CanExecute(null))
                            listCommand.Execute(null);
                        else
                            Console.WriteLine("{0} is not available", command);
                        Console.WriteLine("Index={0} MessageText={1}", errorList.Index, errorList.MessageText);
                        break;
                    default:
                        // Any other line, including an empty one, prints the list of commands.
                        Console.WriteLine(Commands);
                        break;
                }
            }
        }
    }
}
