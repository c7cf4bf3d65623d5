/*
 * Code-behind for a Xamarin.Forms page whose layout comes from XAML compiled at build time.
 */
namespace QUALARA.Mobile.App.Views
{
    using Xamarin.Forms.Xaml;
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class PDFViewerPage : global::Xamarin.Forms.ContentPage
    {
        public PDFViewerPage()
        {
            // Builds the page's controls from its XAML; without this call the page shows nothing.
            this.InitializeComponent();
        }
    }
}
