/*
 * Scales a percentage to the 0..1 range of a progress bar.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Converters
{
    /// <summary>
    /// A percentage (0..100) as a progress bar value (0..1).
    /// </summary>
    public class ValueProgressBarConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null counts as 0, and strings are parsed with the invariant culture, so "12.5" works
            // on any device.
            double percent = value == null ? 0 : System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            // The value is clamped after dividing: 45 gives 0.45, 150 gives 1 and -10 gives 0.
            return Math.Max(0, Math.Min(1, percent / 100));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
