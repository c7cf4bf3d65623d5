/*
 * Code-behind for a content page whose layout is declared in XAML and compiled at build time.
 */
using QUALARA.Mobile.App.ViewModels.Locator;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentWebViewPage : ContentPage
    {
        public DocumentWebViewPage()
        {
            // Creates the controls declared in the page's markup.
            InitializeComponent();
        }
    }
}
