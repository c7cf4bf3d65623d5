/*
 * Code-behind for a XAML-compiled page whose constructor only loads its layout from markup.
 */
using QUALARA.Mobile.App.Controls;
using QUALARA.Mobile.App.ViewModels.Locator;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DispatchCenterResultsPage : ContentPage
    {
        public DispatchCenterResultsPage()
        {
            // Named XAML elements stay null until this call builds them.
            InitializeComponent();
        }
    }
}
