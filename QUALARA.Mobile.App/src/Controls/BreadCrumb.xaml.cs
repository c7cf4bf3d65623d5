/*
 * Breadcrumb view whose write-only properties pass a command, its parameter and a caption on to
 * the BreadCrumbButton defined in its XAML.
 */
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BreadCrumb : ContentView
    {
        public RelayCommand<object> BreadCrumbCommand
        {
            set
            {
                // A null value is skipped rather than cleared, so the button keeps whatever it had
                // before.
                if (value != null)
                {
                    BreadCrumbButton.Command = value;
                }
            }
        }

        public string CommandParameter
        {
            set
            {
                if (value != null)
                {
                    BreadCrumbButton.CommandParameter = value;
                }
            }
        }

        public string BreadCrumbText
        {
            set
            {
                if (value != null)
                {
                    BreadCrumbButton.Text = value;
                }
            }
        }

        public BreadCrumb()
        {
            // Creates BreadCrumbButton from the XAML; every setter above writes to it and so
            // relies on this having run.
            InitializeComponent();
        }
    }
}
