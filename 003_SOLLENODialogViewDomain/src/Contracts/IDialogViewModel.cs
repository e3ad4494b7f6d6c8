namespace SOLLENO.DialogView.Domain.Contracts
{
    /// <summary>
    /// Marks a view model that the dialog host can show.
    /// </summary>
    public interface IDialogViewModel
    {
    }
}
