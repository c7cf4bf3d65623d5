/*
 * Code-behind for a compiled-XAML page that puts keyboard focus on the QualaraIdEntry field each
 * time the page appears.
 */
using QUALARA.Mobile.App.ViewModels.Locator;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CRSIDSelectionPage : ContentPage
    {
        public CRSIDSelectionPage()
        {
            // Builds the controls declared in XAML, so QualaraIdEntry exists before OnAppearing
            // focuses it.
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            QualaraIdEntry.Focus();
            base.OnAppearing();
        }
    }

}
