/*
 * Code-behind for a page that builds its XAML layout, then, on phone-idiom devices only, gives two
 * toolbar items image icons.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using QUALARA.Mobile.App.ViewModels;
using QUALARA.Mobile.App.ViewModels.Locator;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateManagementPage : ContentPage
    {
        public UpdateManagementPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which assigns the named toolbar item fields this
            // styling uses.
            if (Device.Idiom == TargetIdiom.Phone)
            {
                ApplyPhoneStyling();
            }
        }

        private void ApplyPhoneStyling()
        {
            UpdateCheckToolbarItem.IconImageSource = "refresh.png";
            CancelToolbarItem.IconImageSource = "cancel.png";
        }

    }
}
