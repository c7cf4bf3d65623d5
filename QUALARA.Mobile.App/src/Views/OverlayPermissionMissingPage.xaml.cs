/*
 * A Xamarin.Forms page with no logic of its own; its content comes from XAML compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OverlayPermissionMissingPage : ContentPage
    {
        public OverlayPermissionMissingPage()
        {
            // Builds the XAML-declared controls; without this call the page would have no content.
            InitializeComponent();
        }
    }
}
