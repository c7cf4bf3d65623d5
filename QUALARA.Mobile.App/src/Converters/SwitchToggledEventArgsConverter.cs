/*
 * Unwraps a switch's Toggled event args so that a command bound to the switch receives the new
 * bool instead of the args object.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Converters
{
    /// <summary>
    /// Turns a switch's Toggled event args into its new value.
    /// </summary>
    public class SwitchToggledEventArgsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other value, including null, throws instead of handing a wrong parameter to the
            // command.
            if (!(value is ToggledEventArgs eventArgs))
                throw new ArgumentException("Expected value to be of type ToggledEventArgs", nameof(value));
            return eventArgs.Value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
