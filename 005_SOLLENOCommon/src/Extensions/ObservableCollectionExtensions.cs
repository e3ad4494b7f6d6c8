using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SOLLENO.Common.Extensions
{
    public static class ObservableCollectionExtensions
    {
        /// <summary>
        /// Adds each item in turn, raising one change notice per item.
        /// </summary>
        public static void AddRange<T>(this ObservableCollection<T> Collection, IEnumerable<T> Items)
        {
            foreach (T item in Items)
            {
                Collection.Add(item);
            }
        }
    }
}
