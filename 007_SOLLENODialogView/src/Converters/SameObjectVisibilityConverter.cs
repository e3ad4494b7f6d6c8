using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace SOLLENO.DialogView.Converters
{
    /// <summary>
    /// Gives Visible when both values are the same object, and Collapsed otherwise.
    /// </summary>
    public class SameObjectVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values[0] != null && ReferenceEquals(values[0], values[1]) ? Visibility.Visible : Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
