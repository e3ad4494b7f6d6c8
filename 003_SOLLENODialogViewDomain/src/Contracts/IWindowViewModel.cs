namespace SOLLENO.DialogView.Domain.Contracts
{
    /// <summary>
    /// Marks a view model that a window can show as its content.
    /// </summary>
    public interface IWindowViewModel
    {
    }
}
