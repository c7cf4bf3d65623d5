using System;
using System.Globalization;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Converters
{
    /// <summary>
    /// A boolean as visibility: true shows, false hides; a parameter "invert" turns it round.
    /// </summary>
    public class BooleanVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool visible = value is bool b && b;
            return "invert".Equals(parameter as string, StringComparison.OrdinalIgnoreCase) ? !visible : visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Convert(value, targetType, parameter, culture);
    }
}
