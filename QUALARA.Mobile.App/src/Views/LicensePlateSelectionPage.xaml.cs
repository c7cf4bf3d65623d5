/*
 * Code-behind for a XAML content page, whose constructor only loads the page's compiled markup.
 */
using QUALARA.Mobile.Dependency;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using GalaSoft.MvvmLight.Command;

using ZXing.Mobile;


using QUALARA.Mobile.App.Models;


using Microsoft.AppCenter.Crashes;

using System.Runtime.CompilerServices;

using QUALARA.Mobile.App.ViewModels;

namespace QUALARA.Mobile.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LicensePlateSelectionPage : ContentPage
    {
        public LicensePlateSelectionPage()
        {
            // Builds the controls declared in the XAML, which the XamlCompilation attribute
            // compiles at build time instead of parsing at runtime.
            InitializeComponent();
        }
    }
}
