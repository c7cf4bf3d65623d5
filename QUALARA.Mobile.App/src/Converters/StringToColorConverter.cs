using System;
using System.Globalization;
using QUALARA.Mobile.App.Models.Enums;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Converters
{
    /// <summary>
    /// Colours a connection status text (an InternetAvailability name): green when available,
    /// red when unavailable, orange while it is being checked or unknown.
    /// </summary>
    public class StringToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (Enum.TryParse(value as string, true, out InternetAvailability availability))
            {
                switch (availability)
                {
                    case InternetAvailability.AVAILABLE:
                        return Color.Green;
                    case InternetAvailability.UNAVAILABLE:
                        return Color.Red;
                }
            }
            return Color.Orange;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
