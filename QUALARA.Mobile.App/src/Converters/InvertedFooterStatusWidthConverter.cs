/*
 * Gives the opposite answer to the footer width check: false when a double width exceeds 500, or
 * 600 when the bound pair holds two non-null strings not both empty, and true for every other
 * input, including a non-double value or a parameter that is not a Binding.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Converters
{
    public class InvertedFooterStatusWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double meWidth)
            {
                if (parameter is Binding binding)
                {
                    var propertyValue = Helpers.BindingUtils.GetPropertyValue(binding.Source, binding.Path);
                    var totalWidth = 0.0;

                    if (propertyValue is ValueTuple<string?, string?> tuple)
                    {
                        var (firstAcm, secondAcm) = tuple;

                        if (firstAcm != null && secondAcm != null)
                        {
                            // A null in either string leaves the extra width at 0, just as two
                            // empty strings do.
                            totalWidth = firstAcm + secondAcm == string.Empty ? 0 : 100;
                        }
                    }

                    if (meWidth > 500 + totalWidth) // pixels
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
