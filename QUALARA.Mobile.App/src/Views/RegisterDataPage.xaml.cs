/*
 * A Xamarin.Forms content page whose layout comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using QUALARA.Mobile.App.ViewModels.Locator;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterDataPage : ContentPage
    {
        public RegisterDataPage ()
        {
            // Builds the XAML-defined layout; named elements stay null until this call runs.
            InitializeComponent ();
        }
	}
}
