/*
 * Code-behind for a XAML content page; its constructor only loads the compiled markup.
 */
using QUALARA.Mobile.App.ViewModels.Locator;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateServerPage : ContentPage
    {
        public UpdateServerPage()
        {
            // Builds the page's elements from its XAML before the page is used.
            InitializeComponent();
        }
    }
}
