using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace SOLLENO.TreeListView.Converters
{
  /// <summary>
  /// This class handles the conversion of a TreeListView TreeViewItem into the indent level needed.
  /// </summary>
  public class TreeListViewLevelConverter : DependencyObject, IValueConverter
  {
    /// <summary>
    /// Horizontal offset added per nesting level. A root item gets 0, its child 12, and a
    /// grandchild 24.
    /// </summary>
    private const double Indent = 12.0;

    #region IValueConverter Members
    /// <summary>
    /// Converts a value.
    /// </summary>
    /// <param name="value">The value produced by the binding source.</param>
    /// <param name="targetType">The type of the binding target property.</param>
    /// <param name="parameter">The converter parameter to use.</param>
    /// <param name="culture">The culture to use in the converter.</param>
    /// <returns>
    /// A converted value. If the method returns null, the valid null value is used.
    /// </returns>
    /// <exception cref="System.NotSupportedException">Cannot convert from {0} to {1} using TreeListViewLevelConverter.</exception>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // A null binding value gives null so the binding falls back to its null value, before any
      // type check.
      if (value == null)
      {
        return null;
      }
      // Only a double result is produced, because the count comes from the visual tree and the
      // input must be a DependencyObject.
      if (targetType != typeof(double) || !(value is DependencyObject))
      {
        throw new NotSupportedException(string.Format("Cannot convert from {0} to {1} using TreeListViewLevelConverter.", value.GetType(), targetType));
      }

      // Get the TreeViewItem
      var parent = (DependencyObject)value;

      // Walk up the chain to the top. Subtract 1 because we don't want to increase the indent
      //   for the root node
      var numTreeViewItems = -1;
      // The value itself counts if it is a TreeViewItem. A grandchild item sees three
      // TreeViewItems including itself, so it gets 2 * 12 = 24.
      while (parent != null)
      {
        if (parent is System.Windows.Controls.TreeViewItem)
        {
          // Increment the level
          ++numTreeViewItems;
        }

        // This walks the visual tree, not the logical tree, so it needs the item to be realized in
        // the tree.
        parent = System.Windows.Media.VisualTreeHelper.GetParent(parent);
      }

      // Now return the Indent * numTreeViewItems
      return Indent * numTreeViewItems;
    }

    /// <summary>
    /// Converts a value back. This conversion is not supported.
    /// </summary>
    /// <param name="value">The value that is produced by the binding target.</param>
    /// <param name="targetType">The type to convert to.</param>
    /// <param name="parameter">The converter parameter to use.</param>
    /// <param name="culture">The culture to use in the converter.</param>
    /// <returns>
    /// Never returns; always throws.
    /// </returns>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
    #endregion
  }
}
