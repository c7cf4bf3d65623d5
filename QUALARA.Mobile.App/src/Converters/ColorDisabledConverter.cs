using System.Globalization;
using System.Windows.Input;

namespace QUALARA.Mobile.App.Converters
{
    /// <summary>
    /// Turns color into color based your values and conditions
    /// True for linked to CanExecute of icommand field
    /// </summary>
    public class ColorDisabledConverter : IValueConverter
    {
        /// <summary>
        /// The converter parameter must be a Binding that points to an ICommand. When that command
        /// cannot execute, a gray colour replaces the bound colour. Otherwise the colour passes
        /// through unchanged.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (parameter is Binding binding)
            {
                if (value is Color color)
                {
                    // CanExecute is called with a null parameter, so commands that depend on a
                    // parameter are judged as if none were given.
                    if (Helpers.BindingUtils.GetPropertyValue(binding.Source, binding.Path) is ICommand cmmd && !cmmd.CanExecute(null))
                    {
                        var disabledColor = UIConstants.FennozoLightGray;

                        // The theme is read before returning, so the dark gray is what the binding gets.
                        if (Application.Current.RequestedTheme == AppTheme.Dark)
                            disabledColor = UIConstants.FennozoDarkGray;

                        return disabledColor;
                    }

                    return color;
                }
            }

            // A value that is not a Color, or a parameter that is not a Binding, is returned
            // unchanged.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
