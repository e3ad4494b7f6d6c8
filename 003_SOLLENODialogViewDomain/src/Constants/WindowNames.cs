/*
 * Holds the string constant that names the dialog window.
 */
namespace SOLLENO.DialogView.Domain.Constants
{
    public static class WindowNames
    {
        public const string DialogWindow = "SOLLENO.DialogView.DialogWindow";
    }
}
