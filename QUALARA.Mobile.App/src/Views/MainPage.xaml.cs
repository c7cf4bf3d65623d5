/*
 * Shows the main menu as a grid of tiles. Phones get one shared single-column layout when the page
 * is built; other devices get a column count recomputed from the width on each size allocation.
 * Each appearance and each size change scrolls the tiles back to the first item.
 */
using QUALARA.Mobile.App.Behaviors;
using QUALARA.Mobile.App.Controls;
using QUALARA.Mobile.App.Converters;
using QUALARA.Mobile.App.Extensions;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.ViewModels;
using QUALARA.Mobile.App.ViewModels.Locator;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// Static, so every instance shares it; it is set only on phones, where the column count
        /// never changes.
        /// </summary>
        static readonly GridItemsLayout mobileLayout = new GridItemsLayout(1, ItemsLayoutOrientation.Vertical)
        {
            HorizontalItemSpacing = 9,
            VerticalItemSpacing = 10
        };

		public MainPage()
		{
			InitializeComponent();
			if (Device.Idiom == TargetIdiom.Phone)
				SetPhoneStyling();
			this.Appearing += MainPage_Appearing;
		}

		private void MainPage_Appearing(object sender, System.EventArgs e)
		{
			ResetScrollPosition();
		}

		/// <summary>
		/// Requires the BindingContext to be a MainViewModel.
		/// </summary>
		public void ReloadMainMenu()
		{
			((MainViewModel)BindingContext).ReloadMenu();
		}

		void SetPhoneStyling()
		{
			MenuTileCollectionView.ItemsLayout = mobileLayout;
		}

		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);

			if (Device.Idiom != TargetIdiom.Phone)
			{
				// One column per 250 units of width, never fewer than one: width 800 gives 3
				// columns, width 200 gives 1.
				int columns = System.Math.Max(1, (int)(width / 250));
				MenuTileCollectionView.ItemsLayout = new GridItemsLayout(columns, ItemsLayoutOrientation.Vertical)
				{
					HorizontalItemSpacing = 9,
					VerticalItemSpacing = 10
				};
			}

			QUALARAFunctions.OnPageSizeChanged(width, height);
			this.ResetScrollPosition();
		}

		private void ResetScrollPosition()
		{
			// Item index 0 with group index -1 scrolls to the first item of an ungrouped list,
			// with no animation.
			MenuTileCollectionView.ScrollTo(0, -1, ScrollToPosition.Start, false);
		}
	}
}
