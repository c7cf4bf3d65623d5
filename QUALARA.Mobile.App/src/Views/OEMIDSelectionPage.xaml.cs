/*
 * Page code-behind that moves keyboard focus to the OemIdEntry field whenever the page appears.
 */
using QUALARA.Mobile.App.ViewModels.Locator;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Views
{
    public partial class OEMIDSelectionPage : ContentPage
    {
        public OEMIDSelectionPage()
        {
            InitializeComponent();
        }
        protected override void OnAppearing()
        {
            // Relies on InitializeComponent having created OemIdEntry in the constructor.
            OemIdEntry.Focus();
            base.OnAppearing();
        }
    }
}
