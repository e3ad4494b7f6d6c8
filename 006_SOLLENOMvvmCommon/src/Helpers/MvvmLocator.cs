using SOLLENO.MvvmCommon.Contracts;

namespace SOLLENO.MvvmCommon.Helpers
{
    public static class MvvmLocator
    {
        /// <summary>
        /// Gets/sets the container that MvvmContainer.Initialize sets.
        /// </summary>
        public static IMvvmContainer Container { get; set; }
    }
}
