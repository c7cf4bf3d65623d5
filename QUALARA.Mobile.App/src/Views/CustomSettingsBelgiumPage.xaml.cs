/*
 * Backs a Xamarin.Forms content page whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{   
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class CustomSettingsBelgiumPage : ContentPage
    {
        public CustomSettingsBelgiumPage()
        {
            // Builds the XAML-defined content, so it must run before any named element is used.
            InitializeComponent();
        }
    }
}
