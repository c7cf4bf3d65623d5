/*
 * Shows license plate selection results bound to the supplied view model. On phones, the result
 * list gets the iOS grouped header style and is hidden whenever its ItemsSource becomes null or
 * empty.
 */
using QUALARA.Mobile.App.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Linq;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LicensePlateSelectionResultsPage : ContentPage
    {
        public LicensePlateSelectionResultsPage(LicensePlateSelectionViewModel licensePlateSelectionView)
        {
            // Set before InitializeComponent so the XAML elements it creates inherit this view
            // model as their binding context.
            BindingContext = licensePlateSelectionView;

            InitializeComponent();

            if (Device.Idiom == TargetIdiom.Phone)
            {
                ApplyPhoneStyling();
            }
        }

        private void ApplyPhoneStyling()
        {
            ResultListView.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetGroupHeaderStyle(
                Xamarin.Forms.PlatformConfiguration.iOSSpecific.GroupHeaderStyle.Grouped
                );
            ResultListView.PropertyChanged += ResultListView_PropertyChanged;
            // Stays visible until the first ItemsSource change after subscribing.
            ResultListView.IsVisible = true;
        }

        private void ResultListView_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs eventArgs)
        {
            var listView = sender as Xamarin.Forms.ListView;

            if (eventArgs.PropertyName != "ItemsSource" || listView == null) return;

            // Any stops at the first item, so only that item is cast; a
            // non-GroupedVRSSelectionItems first item throws InvalidCastException.
            if (listView.ItemsSource != null && listView.ItemsSource.Cast<Models.GroupedVRSSelectionItems>().Any())
            {
                listView.IsVisible = true;
            }
            else
            {
                listView.IsVisible = false;
            }
        }
    }
}
