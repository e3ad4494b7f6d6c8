using System;
using System.Linq.Expressions;
using SOLLENO.Common.Contracts;

namespace SOLLENO.MvvmCommon
{
    /// <summary>
    /// A bindable base for view models.
    /// </summary>
    public abstract class ObservableObject : ModelBase
    {
        /// <summary>
        /// Raises the change of the property that the expression reads, as in () => Property.
        /// </summary>
        protected void RaisePropertyChanged<T>(Expression<Func<T>> Property)
        {
            RaisePropertyChanged(((MemberExpression)Property.Body).Member.Name);
        }

        /// <summary>
        /// Tells bindings that every property changed.
        /// </summary>
        protected void RaisePropertyChanged()
        {
            RaisePropertyChanged(string.Empty);
        }
    }
}
