using System;
using System.Globalization;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Converters
{
    /// <summary>
    /// False for a null, empty or blank string, true otherwise; used to hide empty labels.
    /// </summary>
    public class EmptyStringToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !string.IsNullOrWhiteSpace(value?.ToString());

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
