/*
 * Empty signal that makes the dialog host hide and clear its current dialog.
 */
#region Using Directives

using SOLLENO.Common.Messages;

#endregion
namespace SOLLENO.DialogView.Domain.Messages
{
    public class CloseDialogMessage : MessageBase
    {
        #region Constructor

        public CloseDialogMessage() : base(false)
        {
        }

        #endregion
    }
}
