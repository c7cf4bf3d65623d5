/*
 * A TableView subclass whose contents are declared in XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomServerProperties : TableView
    {
        public CustomServerProperties()
        {
            // Builds the XAML-declared contents; children don't exist until this runs.
            InitializeComponent();
        }
    }
}
