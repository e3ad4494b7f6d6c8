namespace SOLLENO.DialogView.Domain.Contracts
{
    /// <summary>
    /// The MEF metadata of an exported view.
    /// </summary>
    public interface IViewTagMetadata
    {
        string Name { get; }
    }
}
