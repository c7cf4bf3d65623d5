/*
 * Code-behind that only loads the compiled XAML, and the XAML supplies the page's binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StoreSignInLandingPage : ContentPage
    {
        public StoreSignInLandingPage()
        {
            // The XAML sets BindingContext from ViewModelLocator.StoreSignInLanding.
            InitializeComponent();
        }
    }
}
