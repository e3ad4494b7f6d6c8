/*
 * Asks the dialog host to show the registered dialog view whose metadata name equals Name; unknown
 * names are ignored.
 */
#region Using Directives

using SOLLENO.Common.Messages;

#endregion
namespace SOLLENO.DialogView.Domain.Messages
{
    public class OpenDialogMessage : MessageBase
    {
        #region Properties
        public string Name { get; set; }

        /// <summary>
        /// True gives the dialog a red border.
        /// </summary>
        public bool IsError { get; set; }

        #endregion

        #region Constructor

        public OpenDialogMessage() : base(false)
        {
        }

        #endregion
    }
}
