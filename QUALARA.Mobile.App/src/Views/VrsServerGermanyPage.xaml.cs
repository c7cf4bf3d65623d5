/*
 * Code-behind for a Xamarin.Forms page whose layout is declared in XAML and compiled at build
 * time.
 */
using QUALARA.Mobile.App.ViewModels.Locator;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VrsServerGermanyPage : ContentPage
    {
        public VrsServerGermanyPage()
        {
            // Builds the XAML-declared controls, so nothing may touch them before this call.
            InitializeComponent();
        }
    }
}
