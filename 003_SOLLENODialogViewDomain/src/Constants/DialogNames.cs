/*
 * String constants naming the error, message box and input box dialogs.
 */
namespace SOLLENO.DialogView.Domain.Constants
{
    public static class DialogNames
    {
        /// <summary>
        /// Each value carries the shared namespace prefix, followed by the dialog's name.
        /// </summary>
        public const string ErrorDialog = "SOLLENO.DialogView.ErrorDialog";
        public const string MessageBoxDialog = "SOLLENO.DialogView.MessageBoxDialog";
        public const string InputBoxDialog = "SOLLENO.DialogView.InputBoxDialog";
    }
}
