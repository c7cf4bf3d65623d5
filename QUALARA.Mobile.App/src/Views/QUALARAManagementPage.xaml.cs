using QUALARA.Mobile.App.ViewModels.Locator;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class QUALARAManagementPage : ContentPage
	{
        public QUALARAManagementPage()
        {
            // Also sets BindingContext from the XAML's static ViewModelLocator.QUALARAManagement.
            InitializeComponent();
        }
	}
}
