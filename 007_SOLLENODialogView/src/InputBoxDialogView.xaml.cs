/*
 * Exports the input box dialog to MEF under the InputBoxDialog name; MEF builds its view model and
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
    /// The input box dialog, shown by the dialog host for DialogNames.InputBoxDialog.
    /// </summary>
    [Export(typeof(IDialogViewLocator))]
    [ExportMetadata("Name", DialogNames.InputBoxDialog)]
    public partial class InputBoxDialogView : UserControl, IDialogViewLocator
    {
        [ImportingConstructor]
        public InputBoxDialogView(InputBoxViewModel ViewModel)
        {
            InitializeComponent();
            // UserControl's DataContext also fulfils IDialogViewLocator.DataContext, so this view
            // model is what the locator exposes.
            DataContext = ViewModel;
        }
    }
}
