/*
 * Lets the user pick a country and shows grouped selection results bound to the view model taken
 * from the page's binding context. On phones the result list and change-country button stay
 * hidden, and each time the list's items source is replaced with a non-empty set, a results page
 * sharing the same view model is pushed. The page's warning flag is cleared whenever it appears.
 */
using QUALARA.Mobile.App.Controls;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.ViewModels;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace QUALARA.Mobile.App.Views
{ 
    public partial class VINCodeSelectionPage : ContentPage
    {
        readonly VINCodeSelectionViewModel viewModel;

        public VINCodeSelectionPage()
        {
            InitializeComponent();

            // On iOS the picker's selection is committed only when the user finishes picking, not
            // while scrolling.
            CountryPicker.On<iOS>().SetUpdateMode(UpdateMode.WhenFinished);

            ChangeCountryButton.Clicked += delegate
            {
                CountryPicker.Focus();
            };

            // InitializeComponent must have set BindingContext before this cast.
            viewModel = (VINCodeSelectionViewModel)BindingContext;

            //Add behaviour for Phone
            if(Device.Idiom == TargetIdiom.Phone)
            {
                ApplyPhoneStyling();
            }
        }

        private void ApplyPhoneStyling()
        {
            ResultListView.On<iOS>().SetGroupHeaderStyle(GroupHeaderStyle.Grouped);
            
            ResultListView.PropertyChanged +=  async (object sender, System.ComponentModel.PropertyChangedEventArgs args) => await ResultListView_PropertyChanged(sender, args);
            ResultListView.IsVisible = false;
            ChangeCountryButton.IsVisible = false;
        }

        private async Task ResultListView_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs eventArgs)
        {
            var propertyName = eventArgs.PropertyName;
            // Only a non-null reassignment of ItemsSource continues.
            if (propertyName != "ItemsSource" || !(sender is Xamarin.Forms.ListView localResultListView) || localResultListView.ItemsSource == null)
            {
                return;
            }
            else
            {
                // An empty source pushes nothing, so clearing results leaves the user here.
                if (localResultListView.ItemsSource.Cast<GroupedVRSSelectionItems>().Any())
                {
                    await Navigation.PushAsync(new VINCodeSelectionResultsPage(viewModel), false);
                }
            }
        }

        protected override void OnAppearing()
        {
            // This runs again when returning from the results page, so the warning resets each
            // time.
            viewModel.ShowWarning = false;
            base.OnAppearing();
        }
    }
}
