/*
 * Maps a bool to Visible when true and to Collapsed otherwise, including null or non-bool input;
 * ConvertBack returns true only for Visible, so Hidden becomes false.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace FL27Switcher.Converters;

[ValueConversion(typeof(bool), typeof(Visibility))]
public class BoolToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        => value is bool b && b ? Visibility.Visible : Visibility.Collapsed;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        => value is Visibility v && v == Visibility.Visible;
}
