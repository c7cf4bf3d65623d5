/*
 * Keeps the search page's list at its top whenever the view model's search filter changes, and
 * clears each single selection right after it is made. The constructor subscribes to the view
 * model's property changes, which drive the scroll reset.
 */
using QUALARA.Mobile.App.ViewModels;
using QUALARA.Mobile.App.ViewModels.Locator;
using QUALARA.Fennozo.Resources.Mobile;
using GalaSoft.MvvmLight;
using System.Collections.Generic;
using System.ComponentModel;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Views
{
    public partial class SearchPage : ContentPage
    {
        public SearchPage()
        {
            InitializeComponent();

            // Must come after InitializeComponent, because the binding context is read from it
            // here.
            SearchViewModel SearchViewModel = BindingContext as SearchViewModel;

            SearchViewModel.PropertyChanged += OnPropertyChanged;

            SearchBox.Placeholder = ResourceMobile.SEARCH + "...";
        }

        private void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the selection below raises this handler again with an empty selection,
            // which the count check skips.
            if (e.CurrentSelection is List<object> currentSelectionList && currentSelectionList.Count == 1)
            {
                // Reset Selected item
                if (sender is CollectionView collectionView)
                {
                    collectionView.SelectedItem = null;
                }
            }
        }

        private void ResetScrollPosition()
        {
            // Index 0 is the first item in the list.
            SelectionList.ScrollTo(0, position: ScrollToPosition.MakeVisible, animate: false);
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes leave the scroll position alone.
            if (e.PropertyName == nameof(SearchViewModel.SearchFilter))
            {
                ResetScrollPosition();
            }
        }
    }
}
