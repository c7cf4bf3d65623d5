/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StoreSignUpCreateAccountPage : ContentPage
    {
        public StoreSignUpCreateAccountPage()
        {
            // Builds the XAML-defined controls, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
