/*
 * Drives the sign-up start page. The subscription command shows the chosen subscription type in an
 * alert, and the continue command pushes the create-account page onto the current navigation
 * stack.
 */
using System.Threading.Tasks;
using QUALARA.Mobile.App.Views;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.ViewModels
{
    public class StoreSignUpStartViewModel : StoreViewModel
    {
        public StoreSignUpStartViewModel()
        {
            SelectSubscriptionCommand = new RelayCommand<string>((typeOfSubscription) => selectSubscription(typeOfSubscription));
            ContinueSignUpCreateAccountCommand = new RelayCommand(async () => await continueSignUpCreateAccountAsync());
        }

        public RelayCommand<string> SelectSubscriptionCommand { get; private set; }
        public RelayCommand ContinueSignUpCreateAccountCommand {get; private set;}

        private void selectSubscription(string typeOfSubscription)
        {
            // The alert task is not awaited, so the command returns as soon as the alert is
            // requested.
            Application.Current.MainPage.DisplayAlert("Type of subscription", typeOfSubscription, "OK");
        }

        private async Task continueSignUpCreateAccountAsync()
        {
            await Application.Current.MainPage.Navigation.PushAsync(new StoreSignUpCreateAccountPage());
        }
    }
}
