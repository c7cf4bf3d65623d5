/*
 * Supplies the brand logo as an embedded SVG chosen by app theme: Dark gets the white variant, and
 * any other theme gets the standard logo, both read from the App assembly.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
    public partial class BrandLogo
    {
        public BrandLogo()
        {
            // Both theme sources are built before the markup loads, and SetOnAppTheme switches
            // Source when the theme changes.
            this.SetOnAppTheme<EmbeddedResourceImageSource>(SourceProperty, GetLogoImageSourceFor(OSAppTheme.Light), GetLogoImageSourceFor(OSAppTheme.Dark));
            InitializeComponent();
        }

        EmbeddedResourceImageSource GetLogoImageSourceFor(OSAppTheme theme)
        {
            if(theme == OSAppTheme.Dark)
                return new EmbeddedResourceImageSource("QUALARA.Mobile.App.Images.logoWhite.svg", typeof(App).Assembly);
            return new EmbeddedResourceImageSource("QUALARA.Mobile.App.Images.logo.svg", typeof(App).Assembly);
        }
    }
}
