/*
 * Code-behind for a Xamarin.Forms page that loads its XAML layout and, on phones only, gives the
 * toolbar items icons and lays the status header out horizontally.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DownloadUpdatePage : ContentPage
    {
        public DownloadUpdatePage()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates the named elements styled below;
            // other idioms keep their XAML defaults.
            if (Device.Idiom == TargetIdiom.Phone)
            {
                ApplyPhoneStyling();
            }
        }

        private void ApplyPhoneStyling()
        {
            UpdateCheckToolbarItem.IconImageSource = "refresh.png";
            CancelToolbarItem.IconImageSource = "cancel.png";
            StatusHeader.Orientation = StackOrientation.Horizontal;
        }
    }
}
