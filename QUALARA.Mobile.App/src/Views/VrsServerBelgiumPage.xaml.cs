/*
 * Xamarin.Forms page whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class VrsServerBelgiumPage : ContentPage
{
  public VrsServerBelgiumPage()
  {
    // Builds the XAML-declared controls; without it the page shows nothing.
    InitializeComponent();
  }
}
