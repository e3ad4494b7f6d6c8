using System.ComponentModel;

namespace SOLLENO.Common.Contracts
{
    /// <summary>
    /// A base for model data that the user interface binds to.
    /// </summary>
    public abstract class ModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Tells bindings that the named property changed; an empty name means every property.
        /// </summary>
        protected void RaisePropertyChanged(string PropertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(PropertyName));
        }
    }
}
