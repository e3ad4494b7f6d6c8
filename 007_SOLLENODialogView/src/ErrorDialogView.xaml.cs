/*
 * Exports the error list dialog to MEF under the ErrorDialog name; MEF builds its view model and
 * passes it to the constructor.
 */
using System.ComponentModel.Composition;
using System.Windows.Controls;
using SOLLENO.DialogView.Domain.Constants;
using SOLLENO.DialogView.Domain.Contracts;
using SOLLENO.DialogView.Domain.ViewModels;

namespace SOLLENO.DialogView
{
    /// <summary>
    /// The error list dialog, shown by the dialog host for DialogNames.ErrorDialog.
    /// </summary>
    [Export(typeof(IDialogViewLocator))]
    [ExportMetadata("Name", DialogNames.ErrorDialog)]
    public partial class ErrorDialogView : UserControl, IDialogViewLocator
    {
        [ImportingConstructor]
        public ErrorDialogView(ErrorDialogViewModel ViewModel)
        {
            InitializeComponent();
            // UserControl's DataContext also fulfils IDialogViewLocator.DataContext, so this view
            // model is what the locator exposes.
            DataContext = ViewModel;
        }
    }
}
