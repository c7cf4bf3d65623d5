/*
 * Page code-behind that only loads its compiled XAML; InitializeComponent builds the page's visual
 * tree from that markup.
 */
using QUALARA.Mobile.App.ViewModels.Locator;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QualaraGatewayPage : ContentPage
    {
        public QualaraGatewayPage()
        {
            InitializeComponent();
        }
    }
}
