namespace SOLLENO.DialogView.Domain.Contracts
{
    /// <summary>
    /// A dialog view exported to MEF with Name metadata; its DataContext is the dialog's view model.
    /// </summary>
    public interface IDialogViewLocator
    {
        object DataContext { get; }
    }
}
