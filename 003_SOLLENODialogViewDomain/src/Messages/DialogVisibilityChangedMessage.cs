/*
 * Broadcast by the dialog host when it opens or closes a dialog.
 */
#region Using Directives

using SOLLENO.Common.Messages;

#endregion
namespace SOLLENO.DialogView.Domain.Messages
{
    public class DialogVisibilityChangedMessage : MessageBase
    {
        #region Properties

        /// <summary>
        /// True when sent on open, false on close.
        /// </summary>
        public bool IsVisible { get; set; }

        #endregion

        #region Constructor

        public DialogVisibilityChangedMessage() : base(false)
        {
        }

        #endregion
    }
}
