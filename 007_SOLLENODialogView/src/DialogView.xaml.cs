using System.Windows.Controls;
using SOLLENO.DialogView.Domain.ViewModels;
using SOLLENO.MvvmCommon.Helpers;

namespace SOLLENO.DialogView
{
    /// <summary>
    /// The dialog host that a program puts in its window, over the rest of its content.
    /// </summary>
    public partial class DialogView : UserControl
    {
        public DialogView()
        {
            InitializeComponent();
            DataContext = MvvmLocator.Container.Get<DialogViewModel>();
        }
    }
}
