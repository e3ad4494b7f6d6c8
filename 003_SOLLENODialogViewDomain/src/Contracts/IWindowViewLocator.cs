namespace SOLLENO.DialogView.Domain.Contracts
{
    /// <summary>
    /// A window view exported to MEF with Name metadata.
    /// </summary>
    public interface IWindowViewLocator
    {
    }
}
