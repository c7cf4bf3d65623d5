/*
 * Base class for the store view models. It wires shared commands that navigate to the sign-in,
 * sign-up and help pages, and one that opens a web address in the system browser. It also manages
 * an MDM credentials file, a JSON file in a Temp folder under local storage. Derived classes check
 * that the file exists, read it, test its ActivateViaMDM flag and delete it after a successful
 * activation.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Views;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.ViewModels
{
    public abstract class StoreViewModel : ViewModelBase
    {
        /// <summary>
        /// Static and reassigned by each constructor, so every store view model logs through the
        /// most recently fetched logger.
        /// </summary>
        private static IQualaraLogger _qualaraLogger;
        private readonly IQualaraLogManager _qualaraLogManager;

        public StoreViewModel()
        {
            _qualaraLogManager = DependencyService.Get<IQualaraLogManager>();
            _qualaraLogger = _qualaraLogManager.GetLog();

            _qualaraLogger.Info("StoreViewModel constructor called.");

            ShowSignInCommand = new RelayCommand(async () => await showSignIn());
            JoinCommand = new RelayCommand(async () => await Join());
            HelpCommand = new RelayCommand(async () => await openHelp());
            OpenUrlCommand = new RelayCommand<string>((url) => openUrl(url));
        }

        /// <summary>
        /// The getters are virtual so a derived class can supply its own command; the private
        /// setters leave assignment to this constructor.
        /// </summary>
        public virtual RelayCommand ShowSignInCommand { get; private set; }
        public virtual RelayCommand JoinCommand { get; private set; }
        public virtual RelayCommand HelpCommand { get; private set; }
        public virtual RelayCommand<string> OpenUrlCommand { get; private set; }

        private async Task showSignIn()
        {
            await Application.Current.MainPage.Navigation.PushAsync(new StoreSignInPage());
        }

        private async Task Join()
        {
            await Application.Current.MainPage.Navigation.PushAsync(new StoreSignUpStartPage());
        }

        private async Task openHelp()
        {
            await Application.Current.MainPage.Navigation.PushAsync(new StoreHelpPage());
        }

        private void openUrl(string url)
        {
            // Null, empty or whitespace addresses are ignored with no feedback.
            if (!string.IsNullOrWhiteSpace(url))
            {

                if (!url.Trim().StartsWith("http", StringComparison.OrdinalIgnoreCase))
                {
                    url = new StringBuilder().Append(@"https://").Append(url).ToString();
                }

                // Only strings the Uri constructor accepts are opened; anything else is dropped
                // silently.
                if (isValidUri(url))
                {
                    Device.OpenUri(new Uri(url));
                }
            }
        }

        /// <summary>
        /// Any exception from new Uri becomes false. This constructor requires an absolute URI, so
        /// a relative string returns false.
        /// </summary>
        protected bool isValidUri(string url)
        {
            try
            {
                var uri = new Uri(url);
                return true;
            }
            catch
            {
                return false;
            }
        }

        protected virtual bool DoesMDMAuthenticationInfoExist()
        {
            // Checks only that the file exists; an empty or malformed file still counts as
            // present.
            return File.Exists(MDMAuthenticationFilePath());
        }

        protected virtual string MDMAuthenticationFilePath()
        {
            _qualaraLogger.Trace($"Executing {nameof(MDMAuthenticationFilePath)}");
            var localStorage = DependencyService.Get<ILocalStorage>();
            var filePath = string.Empty;
            var fileName = @"mdm_authentication_info.json";

            // The ILocalStorage service is fetched again on each call, and the path is rebuilt
            // every time.
            filePath = Path.Combine(Path.Combine(localStorage.GetCurrentLocalFolderPath(), "Temp"), fileName);

            _qualaraLogger.Info($"{nameof(MDMAuthenticationFilePath)} :: File path = {filePath}");

            return filePath;
        }

        protected virtual MDMAuthenticationInfo ReadMDMAuthenticationInfo()
        {
            _qualaraLogger.Trace($"Executing {nameof(ReadMDMAuthenticationInfo)}");
            var json = string.Empty;
            var path = MDMAuthenticationFilePath();

            // With no file this returns null. Malformed JSON makes DeserializeObject throw to the
            // caller.
            if (DoesMDMAuthenticationInfoExist())
            {
                _qualaraLogger.Info($"{nameof(ReadMDMAuthenticationInfo)} :: MDM authenticationInfo exists, starting read");
                using (TextReader textReader = new StreamReader(path))
                {
                    json = textReader.ReadToEnd();
                }

                return JsonConvert.DeserializeObject<MDMAuthenticationInfo>(json);
            }

            return null;
        }

        /// <summary>
        /// False when the file is missing or deserializes to null; otherwise the file's
        /// ActivateViaMDM value decides.
        /// </summary>
        protected bool AuthenticateViaMDM()
        {
            _qualaraLogger.Trace($"Executing {nameof(AuthenticateViaMDM)}");
            MDMAuthenticationInfo info = null;

            if (DoesMDMAuthenticationInfoExist())
            {
                _qualaraLogger.Info($"{nameof(AuthenticateViaMDM)} :: MDM authenticationInfo exists, retrieve info");
                info = ReadMDMAuthenticationInfo();

                if (info != null)
                {
                    return info.ActivateViaMDM;
                }
            }

            return false;
        }
    
        /// <summary>
        /// A failed delete is logged and swallowed, so the file stays and can send the next
        /// qualifying appearance down the MDM path again.
        /// </summary>
        protected virtual void RemoveMDMAuthenticationInfo()
        {
            _qualaraLogger.Trace($"Executing {nameof(RemoveMDMAuthenticationInfo)}");
            if (DoesMDMAuthenticationInfoExist())
            {
                    _qualaraLogger.Info($"{nameof(RemoveMDMAuthenticationInfo)} :: Removing MDM authentication info");
                    var path = MDMAuthenticationFilePath();
                try
                {
                    File.Delete(path);
                }
                catch (Exception ex)
                {
                    _qualaraLogger.Error(ex, ex.Message);
                }
            }
        }
    }
}
