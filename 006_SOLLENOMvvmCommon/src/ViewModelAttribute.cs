using System;

namespace SOLLENO.MvvmCommon
{
    /// <summary>
    /// Names a view model class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ViewModelAttribute : Attribute
    {
        public string Name { get; private set; }

        public ViewModelAttribute(string Name)
        {
            this.Name = Name;
        }
    }
}
