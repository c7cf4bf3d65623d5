using System;
using System.Globalization;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Converters
{
    /// <summary>
    /// A list row's arrow is shown only when the row carries an object to open.
    /// </summary>
    public class ListItemObjectToIsVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value != null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
