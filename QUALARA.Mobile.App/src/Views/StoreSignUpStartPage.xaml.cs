/*
 * Xamarin.Forms page whose layout comes entirely from its compiled XAML, with no added behaviour.
 */
using QUALARA.Mobile.App.ViewModels.Locator;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StoreSignUpStartPage : ContentPage
    {
        public StoreSignUpStartPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this call.
            InitializeComponent();
        }
    }
}
