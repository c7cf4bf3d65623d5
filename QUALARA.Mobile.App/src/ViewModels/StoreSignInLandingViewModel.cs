/*
 * Backs the sign-in landing page. It builds the slide collection and exposes a demo command that
 * pushes the activation page. When the page appears, it may push the sign-in page once, if the MDM
 * credentials file asks for activation and the reactivate-after-unsubscribe flag is set. That
 * automatic push happens only if the page binds AppearingCommand to its appearing event.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Views;
using QUALARA.Fennozo.Resources.Mobile;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.ViewModels
{
    public class StoreSignInLandingViewModel : StoreViewModel
    {
        /// <summary>
        /// Set on the first automatic push, so later appearances of this page (for example,
        /// returning from the sign-in page) do not push it again.
        /// </summary>
        private bool _hasAutoNavigated = false;

        public StoreSignInLandingViewModel()
        {
            Slides = initialiseSlides();
            DemoCommand = new RelayCommand(async () => await DemoModeAsync());
            AppearingCommand = new RelayCommand(async () => await OnAppearingAsync());
        }

        public ObservableCollection<Slide> Slides { get; }

        public RelayCommand DemoCommand { get; private set;}
        public RelayCommand AppearingCommand { get; private set; }

        public bool ShowSlideIndicators
        {
            get
            {
                // The slide from initialiseSlides gives a count of 1, so this returns false and
                // the indicators stay hidden until a second slide exists.
                var count = Slides?.Count > 1;

                return count;
            }
        }

        public string Title
        {
            get
            {
                return ResourceMobile.MY + " Crash Recovery System";
            }
        }

        private async Task OnAppearingAsync()
        {
            // This needs the same three conditions as the sign-in view model. The flag means only
            // the first qualifying appearance navigates; the sign-in page's own appearing handler
            // then reads the MDM credentials.
            if (!_hasAutoNavigated && AuthenticateViaMDM() && QUALARAFunctions.MDMAutoReactiveAfterUnsubscribe)
            {
                _hasAutoNavigated = true;
                await Application.Current.MainPage.Navigation.PushAsync(new StoreSignInPage());
            }
        }

        private async Task DemoModeAsync()
        {
            await Application.Current.MainPage.Navigation.PushAsync(new ActivationPage());
        }

        /// <summary>
        /// Builds a one-slide collection whose description is empty.
        /// </summary>
        private ObservableCollection<Slide> initialiseSlides()
        {
            var textPropertyOne1 = string.Empty;

            var slides = new ObservableCollection<Slide>
            {
                new Slide
                {
                  Description = textPropertyOne1
                }
            };

            return slides;
        }
    }
}
