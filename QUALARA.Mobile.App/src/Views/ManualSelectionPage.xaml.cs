/*
 * Code-behind for the vehicle manual-selection page. The constructor subscribes to the view
 * model's property changes. A new filtered list scrolls the list back to its top, and a new
 * breadcrumb list rebuilds the breadcrumb row. A selected item is cleared right away so the list
 * keeps no selection.
 */
using System.Collections.Generic;
using System.Linq;
using QUALARA.Mobile.App.Controls;
using QUALARA.Mobile.App.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManualSelectionPage : ContentPage
    {
        public ManualSelectionPage()
        {
            // The cast below needs the XAML to have set a ManualSelectionViewModel as
            // BindingContext, so it must follow InitializeComponent.
            InitializeComponent();
            ((ManualSelectionViewModel)BindingContext).PropertyChanged += OnPropertyChanged;
        }

        private void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Setting SelectedItem to null raises this event again with an empty selection, which
            // the count check skips.
            if (e.CurrentSelection is List<object> selection && selection.Count == 1)
            {
                // Clear selection
                if (sender is CollectionView collectionView)
                {
                    collectionView.SelectedItem = null;
                }
            }
        }

        private void ResetScrollPosition()
        {
            SelectionList.ScrollTo(0, position: ScrollToPosition.Start, animate: false);
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ManualSelectionViewModel.FilteredVehicleList))
            {
                ResetScrollPosition();
            }

            if (e.PropertyName == nameof(ManualSelectionViewModel.BreadCrumbs))
            {
                SetBreadCrumbs();
            }
        }

        private void SetBreadCrumbs()
        {
            // ToList copies the children first, since removing from Children while enumerating it
            // would fail; only ActivityIndicator children stay.
            BreadCrumbs.Children
                .Where(child => child is not ActivityIndicator)
                .ToList()
                .ForEach(child =>
                {
                    BreadCrumbs.Children.Remove(child);
                });

            var viewModel = (ManualSelectionViewModel)BindingContext;
            viewModel.BreadCrumbs.ForEach(crumb =>
            {
                var breadCrumb = new Controls.BreadCrumb
                {
                    BreadCrumbText = crumb.Text,
                    CommandParameter = crumb.CommandParameter,
                    BreadCrumbCommand = viewModel.BreadCrumbCommand
                };
                // Inserting at Count - 1 keeps the last remaining child at the end and adds the
                // crumbs before it in view-model order.
                BreadCrumbs.Children.Insert(BreadCrumbs.Children.Count - 1, breadCrumb);
            });
        }
    }
}
