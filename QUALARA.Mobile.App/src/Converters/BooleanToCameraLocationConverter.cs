using System.Globalization;
using BarcodeScanning;

namespace QUALARA.Mobile.App.Converters
{
    /// <summary>
    /// Turns boolean value into CameraLocation value
    /// True for linked to Front camera and False for linked to Back values
    /// </summary>
    public class BooleanToCameraLocationConverter : IValueConverter
    {
        /// <summary>
        /// True maps to the front camera. False, null or any non-bool value maps to the back
        /// camera.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This starts at false, so anything that is not a bool falls through to Back.
            bool? castValue = false;

            if (value is bool boolValue)
            {
                castValue = boolValue;
            }
            else if (value is bool?)
            {
                castValue = (bool?)value;
            }

            return castValue.HasValue && castValue.Value ? CameraFacing.Front : CameraFacing.Back;

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
