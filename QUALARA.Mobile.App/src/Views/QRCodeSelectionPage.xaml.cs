/*
 * Xamarin.Forms content page that builds its layout from the paired XAML and adds no behavior of
 * its own when it appears.
 */
using QUALARA.Mobile.App.Controls;
using FFImageLoading.Svg.Forms;
using QUALARA.Mobile.App.ViewModels;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Plugin.Media;
using Plugin.Media.Abstractions;

namespace QUALARA.Mobile.App.Views
{
    public partial class QRCodeSelectionPage:ContentPage
    {
        public QRCodeSelectionPage()
        {
            // Must run before any named XAML element is touched, because this call creates those
            // elements.
            InitializeComponent();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
