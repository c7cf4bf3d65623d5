/*
 * Builds the page from its compiled XAML and clears the favourites list's selection every time an
 * item is selected, so no row stays selected.
 */
using QUALARA.Mobile.App.Controls;
using QUALARA.Mobile.App.ViewModels.Locator;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleFavouritesListPage : ContentPage
    {
        public VehicleFavouritesListPage()
        {
            InitializeComponent();
            // favouritesList is created by InitializeComponent, so the handler can only be
            // attached after it.
            favouritesList.ItemSelected += FavouritesList_ItemSelected;
        }

        private void FavouritesList_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            favouritesList.SelectedItem = null;
        }
    }
}
