/*
 * Xamarin.Forms page whose layout comes from its XAML markup, compiled ahead of time by the
 * attribute below.
 */
using QUALARA.Mobile.App.ViewModels.Locator;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VrsResultPage : ContentPage
    {
        public VrsResultPage()
        {
            // Builds the controls declared in the XAML; named elements stay null until this call
            // runs.
            InitializeComponent();
        }
    }
}
