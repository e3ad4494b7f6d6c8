namespace SOLLENO.MvvmCommon.Contracts
{
    /// <summary>
    /// Marks a class that controls part of the program in answer to messages.
    /// </summary>
    public interface IController
    {
    }
}
