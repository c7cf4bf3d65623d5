/*
 * Code-behind for a page whose content is declared in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class StoreSignInPage : ContentPage
	{
		public StoreSignInPage ()
		{
			// Builds the XAML-declared controls, so they exist only after this call.
			InitializeComponent ();
		}
	}
}
