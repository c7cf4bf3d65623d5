using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Views
{
    /// <summary>
    /// The knowledge-base documents of the vehicle on the rescue sheet, as a page of its own.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KBItemsPage : ContentPage
    {
        public KBItemsPage()
        {
            InitializeComponent();
        }
    }
}
