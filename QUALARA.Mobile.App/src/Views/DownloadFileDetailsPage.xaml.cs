/*
 * Code-behind for a content page whose layout is declared in compiled XAML, with no added logic.
 */
using QUALARA.Mobile.App.ViewModels.Locator;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DownloadFileDetailsPage : ContentPage
    {
        public DownloadFileDetailsPage()
        {
            // Builds the page's controls from its markup; nothing else runs here.
            InitializeComponent();
        }
    }
}
