/*
 * Loads the page's XAML at run time, then fills each control field by looking up the element with
 * the same name.
 */
using QUALARA.Mobile.App.Controls;
using QUALARA.Mobile.App.Services;
using QUALARA.Mobile.App.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static QUALARA.Mobile.App.ViewModels.VINCodeSelectionViewModel;

namespace QUALARA.Mobile.App.Views
{
    public partial class VINCodeSelectionPage : ContentPage
    {
        #region xaml1stcompilepass
        private void __InitComponentRuntime()
        {
            // This must run first, because the lookups below search the name scope that loading
            // the XAML creates.
            this.LoadFromXaml(typeof(VINCodeSelectionPage));
            // Each name must match an x:Name in the XAML, and the element must be of the requested
            // type.
            VinCodeSelectionPage = this.FindByName<ContentPage>(nameof(VinCodeSelectionPage));
            VINScrollView = this.FindByName<ScrollView>(nameof(VINScrollView));
            CountryPicker = this.FindByName<Picker>(nameof(CountryPicker));
            ChangeCountryButton = this.FindByName<CustomButton>(nameof(ChangeCountryButton));
            VinCodeEntry = this.FindByName<Entry>(nameof(VinCodeEntry));
            ResultListView = this.FindByName<GroupedVehicleListView>(nameof(ResultListView));
            popupWarning = this.FindByName<ContentView>(nameof(popupWarning));
        }
        #endregion
    }
}
