/*
 * Xamarin.Forms page whose content comes only from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class ProxyServerPage : ContentPage
  {
    public ProxyServerPage()
    {
      // Builds the controls declared in XAML; named elements stay null until this runs.
      InitializeComponent();
    }
  }
}
