/*
 * Keeps the graphic in the web view sized to the page. Size changes reach the view model only
 * while the app is in the foreground, and on resume the current size is sent before the view
 * model's resume logic runs.
 */
using System;
using QUALARA.Mobile.App.Views;
using QUALARA.Mobile.App.ViewModels;
using QUALARA.Mobile.App.Models;
using GalaSoft.MvvmLight.Helpers;
using Xamarin.Forms;
using QUALARA.Mobile.App.Controls;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using QUALARA.Fennozo.Resources;

namespace QUALARA.Mobile.App.Views
{
	public partial class VehicleGraphicPage : ContentPage
    {
        /// <summary>
        /// Read once in the constructor from the binding context that InitializeComponent sets up.
        /// </summary>
        VehicleGraphicViewModel currentViewModel;

        public VehicleGraphicPage()
        {
            InitializeComponent();

            // The 'EnableZoomControls' should fix the issue, it determines whether embedded zoom controls (i.e. the + and - buttons) are enabled. However, the zoom controls are enabled in general for the web view, but not embedded.
            QualaraWebView.On<Android>().EnableZoomControls(true);
            QualaraWebView.On<Android>().DisplayZoomControls(false);

            currentViewModel = ((VehicleGraphicViewModel)this.BindingContext);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            QUALARAFunctions.AppResumedFromBackground += OnAppResume;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Pairs with OnAppearing, so a hidden page ignores resumes and the static event stops
            // referencing it.
            QUALARAFunctions.AppResumedFromBackground -= OnAppResume;
        }

        void OnAppResume(object sender, EventArgs e)
        {
            // Size is pushed first so the resume logic sees the page's current dimensions.
            currentViewModel.SetNewGraphicSize(Width, Height);
            currentViewModel.OnAppResume();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Size changes while in the background are skipped, and OnAppResume sends the size
            // instead.
            if (QUALARAFunctions.IsAppOnForeground)
                currentViewModel.OnGraphicPageSizeChanged(width, height);
        }
    }
}
