/*
 * Returns true when a double width is greater than 500, or greater than 600 when the value read
 * through the Binding passed as parameter is a pair of non-null strings that are not both empty;
 * every other input, including a non-double value or a parameter that is not a Binding, yields
 * false.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Converters
{
    public class FooterStatusWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double meWidth)
            {
                if (parameter is Binding binding)
                {
                    var propertyValue = Helpers.BindingUtils.GetPropertyValue(binding.Source, binding.Path);
                    var totalWidth = 0.0;

                    // This only matches a ValueTuple of two strings, as the inverted converter
                    // does. Any other value leaves the extra width at 0.
                    if (propertyValue is ValueTuple<string?, string?> tuple)
                    {
                        var (firstAcm, secondAcm) = tuple;

                        if (firstAcm != null && secondAcm != null)
                        {
                            // The concatenation is empty only when both strings are empty, so ("",
                            // "") adds nothing while ("A", "") adds 100.
                            totalWidth = firstAcm + secondAcm == string.Empty ? 0 : 100;
                        }
                    }

                    // With a width of 550 and ("A", "") the limit is 600, so this is false.
                    if (meWidth > 500 + totalWidth) // pixels
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
