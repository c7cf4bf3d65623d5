/*
 * Backs a modal download-file details page whose DismissCommand pops the top modal page off the
 * main page's navigation stack.
 */
using Xamarin.Forms;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.ViewModels
{
    public class DownloadFileDetailsViewModel : ViewModelBase
    {
        public RelayCommand DismissCommand { get; private set; }

        public DownloadFileDetailsViewModel()
        {
            DismissCommand = new RelayCommand(async () => await dismissDownloadFileDetails());
        }

        private async Task dismissDownloadFileDetails()
        {
            await Application.Current.MainPage.Navigation.PopModalAsync();
        }
    }
}
