/*
 * MEF exports this message box view under the message box dialog name so the host can find it, and
 * sets as its data context the view model that MEF supplies.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using SOLLENO.DialogView.Domain.Constants;
using SOLLENO.DialogView.Domain.Contracts;
using SOLLENO.DialogView.Domain.ViewModels;

namespace SOLLENO.DialogView
{
    /// <summary>
    /// The message box dialog, shown by the dialog host for DialogNames.MessageBoxDialog.
    /// </summary>
    [Export(typeof(IDialogViewLocator))]
    [ExportMetadata("Name", DialogNames.MessageBoxDialog)]
    public partial class MessageBoxDialogView : UserControl, IDialogViewLocator
    {
        /// <summary>
        /// MEF builds the view through this constructor and passes in its MessageBoxDialogViewModel
        /// part.
        /// </summary>
        [ImportingConstructor]
        public MessageBoxDialogView(MessageBoxDialogViewModel ViewModel)
        {
            InitializeComponent();
            DataContext = ViewModel;
        }
    }
}
