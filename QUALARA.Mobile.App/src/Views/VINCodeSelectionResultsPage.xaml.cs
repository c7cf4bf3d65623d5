using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using QUALARA.Mobile.Dependency.Interfaces;
using QUALARA.Mobile.App.Models;
using Xamarin.Forms.Xaml;
using QUALARA.Mobile.App.ViewModels;

using Device = Xamarin.Forms.Device;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using System.ComponentModel;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VINCodeSelectionResultsPage : ContentPage
    {
        public VINCodeSelectionResultsPage (VINCodeSelectionViewModel vinCodeSelectionViewModel)
        {
            // Set before InitializeComponent so the XAML bindings resolve against the view model
            // as they are created.
            BindingContext = vinCodeSelectionViewModel;
            InitializeComponent ();

            if (Device.Idiom == TargetIdiom.Phone)
            {
                ApplyPhoneStyling();
            }
        }

        void ApplyPhoneStyling()
        {
            ResultListView.On<iOS>().SetGroupHeaderStyle(GroupHeaderStyle.Grouped);
            // Only phones hide the list when empty, and it stays shown until ItemsSource is first
            // replaced.
            ResultListView.PropertyChanged += ResultListView_PropertyChanged;
            ResultListView.IsVisible = true;
        }

        private void ResultListView_PropertyChanged(Object sender, PropertyChangedEventArgs eventArgs)
        {
            Xamarin.Forms.ListView listView = sender as Xamarin.Forms.ListView;
            if (eventArgs.PropertyName != "ItemsSource" || listView == null)
                return;
        
            // Every item must be a GroupedVRSSelectionItems or Cast throws; Any stops at the first
            // group.
            if ( listView.ItemsSource != null && listView.ItemsSource.Cast<GroupedVRSSelectionItems>().Any()) {
                listView.IsVisible = true;
            } else {
                listView.IsVisible = false;
            }
        }

    }
}
