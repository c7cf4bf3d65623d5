/*
 * Code-behind for a Xamarin.Forms page whose content is built from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StoreHelpPage : ContentPage
    {
        public StoreHelpPage()
        {
            // Creates the XAML-declared controls, so it must run before any code uses them.
            InitializeComponent();
        }
    }
}
