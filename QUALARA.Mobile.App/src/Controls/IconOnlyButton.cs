using Xamarin.Forms;

namespace QUALARA.Mobile.App.Controls
{
    /// <summary>
    /// A button showing only an (SVG) icon, tinted PrimarySvgColor while enabled and
    /// DisabledSvgColor while its command can't run.
    /// </summary>
    public class IconOnlyButton : ImageButton
    {
        public static readonly BindableProperty PrimarySvgColorProperty = BindableProperty.Create(nameof(PrimarySvgColor), typeof(Color), typeof(IconOnlyButton), Color.Default);
        public static readonly BindableProperty DisabledSvgColorProperty = BindableProperty.Create(nameof(DisabledSvgColor), typeof(Color), typeof(IconOnlyButton), Color.Default);

        public Color PrimarySvgColor { get => (Color)GetValue(PrimarySvgColorProperty); set => SetValue(PrimarySvgColorProperty, value); }
        public Color DisabledSvgColor { get => (Color)GetValue(DisabledSvgColorProperty); set => SetValue(DisabledSvgColorProperty, value); }

        /// <summary>The colour the icon is drawn in now.</summary>
        public Color CurrentSvgColor => IsEnabled ? PrimarySvgColor : DisabledSvgColor;
    }
}
