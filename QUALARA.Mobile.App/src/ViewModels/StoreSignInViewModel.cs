/*
 * Signs a store user in and activates the app. Credentials come from the bound fields or, on the
 * first qualifying appearance, from the MDM file read through the base class. AuthenticateAsync
 * checks that the subscription service is reachable, verifies the account through an extranet
 * client, then calls online activation. On success it records the check time, clears the
 * activation requirement, saves settings, deletes the MDM file and pops to the root page. Each
 * failure logs and shows an alert chosen by the stage or the error code, and IsBusy is raised on
 * the main thread around the whole attempt.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Fennozo.ExtranetService.Api;
using QUALARA.Fennozo.ExtranetService.Api.Models;
using QUALARA.Fennozo.ExtranetService.Api.Models.Builders;
using QUALARA.Fennozo.Resources.Mobile;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.ViewModels
{
    public class StoreSignInViewModel : StoreViewModel
    {
        /// <summary>
        /// Static, so all instances share it, and each constructor replaces it with the log fetched
        /// from the manager.
        /// </summary>
        private static IQualaraLogger _qualaraLogger;
        private readonly IQualaraLogManager _qualaraLogManager;

        private bool _isBusy;
        private string _username;
        private string _password;
        /// <summary>
        /// Set before the MDM file is read, so a later appearance of this instance does not re-read
        /// the file or sign in again, even if that first attempt failed.
        /// </summary>
        bool _MDMActivationChecked = false;
        /// <summary>
        /// Supplies the device proxy that AuthenticateAsync hands to the extranet client builder.
        /// </summary>
        private readonly IProxyInfoProvider _proxyInfoProvider;

        public StoreSignInViewModel()
        {
            _qualaraLogManager = DependencyService.Get<IQualaraLogManager>();
            _qualaraLogger = _qualaraLogManager.GetLog();

            SignInCommand = new RelayCommand(async () => await AuthenticateAsync());
            AppearingCommand = new RelayCommand(async () => await OnAppearingAsync());
            _proxyInfoProvider = DependencyService.Get<IProxyInfoProvider>();
        }

        public RelayCommand SignInCommand { get; private set; }
        public RelayCommand AppearingCommand { get; private set; }

        public string Username
        {
            get
            {
                return _username;
            }
            set
            {
                // A notification is raised only on a real change, so assigning the same string
                // again causes no binding update.
                if (value != _username)
                {
                    _username = value;
                    RaisePropertyChanged("Username");
                }
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                if (value != _password)
                {
                    _password = value;
                    RaisePropertyChanged("Password");
                }
            }
        }

        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                // AuthenticateAsync only changes this through Device.BeginInvokeOnMainThread, so
                // the notification reaches the bound busy indicator on the UI thread.
                if (value != _isBusy)
                {
                    _isBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        private async Task OnAppearingAsync()
        {
            try
            {
                _qualaraLogger.Trace($"Executing {nameof(OnAppearingAsync)}");
                MDMAuthenticationInfo mdmAuthenticationInfo = null;
                // All three conditions must hold: the check has not run yet, the MDM file exists
                // with ActivateViaMDM true, and the reactivation flag is set.
                if (!_MDMActivationChecked && AuthenticateViaMDM() && QUALARAFunctions.MDMAutoReactiveAfterUnsubscribe)
                {
                    _MDMActivationChecked = true;
                    _qualaraLogger.Info($"{nameof(OnAppearingAsync)} :: Should activate via MDM");

                    // This reads the file a second time after AuthenticateViaMDM. A null result
                    // here ends the method with no alert.
                    mdmAuthenticationInfo = ReadMDMAuthenticationInfo();

                    if(mdmAuthenticationInfo != null)
                    {
                        // Null fields become empty strings so the bound entries show blanks.
                        // AuthenticateAsync reads these properties, so they must be set before it
                        // is called.
                        Username = mdmAuthenticationInfo.Username ?? string.Empty;
                        Password = mdmAuthenticationInfo.Password ?? string.Empty;

                        //CHECK IF CREDENTIALS EXIST
                        if (!string.IsNullOrWhiteSpace(mdmAuthenticationInfo.Username) && !string.IsNullOrWhiteSpace(mdmAuthenticationInfo.Password))
                        {
                            _qualaraLogger.Info($"{nameof(OnAppearingAsync)} :: Credentials succesfully read from MDM");
                            // Reached only when both values have non-blank text. AuthenticateAsync
                            // handles its own alerts and exceptions.
                            await AuthenticateAsync();
                        } 
                        else if (string.IsNullOrWhiteSpace(mdmAuthenticationInfo.Password) && !string.IsNullOrWhiteSpace(mdmAuthenticationInfo.Username))
                        {
                            // Username present but password blank, for example username "store1"
                            // with password "", lands here.
                            await Application.Current.MainPage.DisplayAlert(ResourceMobile.SIGN_IN_ERROR, ResourceMobile.MDM_PASSWORD_NOT_VALID_BASE64 + Environment.NewLine + Environment.NewLine 
                                + ResourceMobile.CONTACT_SYS_ADMIN_IF_ERROR_PERSISTS, ResourceMobile.OK);
                        }
                        else
                        {
                            // Reached when the MDM username is blank, whatever the password holds.
                            await Application.Current.MainPage.DisplayAlert(ResourceMobile.SIGN_IN_ERROR, ResourceMobile.STORE_MESSAGE_PROBLEM_SIGN_IN + Environment.NewLine + Environment.NewLine
                                + ResourceMobile.CONTACT_SYS_ADMIN_IF_ERROR_PERSISTS, ResourceMobile.OK);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in the MDM path are only logged; no alert is added here.
                _qualaraLogger.Error($"{nameof(OnAppearingAsync)} :: MDM sign in failed with error: " + ex.Message);
            }
        }

        private async Task AuthenticateAsync()
        {
            _qualaraLogger.Trace($"Executing {nameof(AuthenticateAsync)}");
            // Stays false when the internet is reported unavailable, which leads to the
            // unreachable alert without a network call.
            var isSubscriptionServiceReachable = false;

            // 0 means activation succeeded. Any other value is the code returned by
            // ActivateOnline, which picks the alert text below.
            var error = 0;

            // Declared outside the try so the finally block can dispose it; it stays null on paths
            // that never build it.
            ExtranetServiceClient client = null;
            AppStoreAccountInfo appStoreAccountInfo = null;

            // Blank or whitespace-only fields stop here, before IsBusy is touched or any service
            // is contacted.
            if (string.IsNullOrWhiteSpace(Username) || string.IsNullOrWhiteSpace(Password))
            {
                await Application.Current.MainPage.DisplayAlert(ResourceMobile.SIGN_IN, ResourceMobile.STORE_ENTER_USERNAME_PASSWORD, ResourceMobile.OK);
                return;
            }

             try
            {
                Device.BeginInvokeOnMainThread(() => IsBusy = true);

                if (QUALARAFunctions.InternetAvailable != InternetAvailability.UNAVAILABLE)
                {
                    // ConfigureAwait(false) lets the rest of the method resume off the UI thread.
                    // That is why every later UI change is queued through
                    // Device.BeginInvokeOnMainThread.
                    isSubscriptionServiceReachable = await QUALARAFunctions.QualaraActivation.IsSubscriptionServiceReachable().ConfigureAwait(false);
                }

                if (isSubscriptionServiceReachable)
                {
                    _qualaraLogger.Info($"{nameof(AuthenticateAsync)} :: Subscription service reachable");
                   var subServiceBaseAddress = string.Empty;
                    Nullable<uint> subServicePort;
                    subServicePort = default(Nullable<uint>);
                    subServiceBaseAddress = SystemSettings.Instance.SubServiceBaseAddress;
                    subServicePort = (uint)SystemSettings.Instance.SubServicePort;
                    // The server address is the configured base with the service path appended: a
                    // base of "host" becomes "host/extranetsubscriptionservice/". The port is the
                    // settings value cast to uint.
                    client = new ExtranetServiceClientBuilder()
                        .SetServer(subServiceBaseAddress + @"/extranetsubscriptionservice/", subServicePort, "webservice_user", "<webservice-password>")
                        .SetSystemProxy((IWebProxy)_proxyInfoProvider.GetProxySettings())
                        .Build();

                    // Both values are trimmed for the request, while the blank checks above ran on
                    // the untrimmed text, so "  bob " is sent as "bob".
                    appStoreAccountInfo = new AppStoreAccountInfoRequestBuilder()
                        .SetUsername(Username.Trim())
                        .SetPassword(Password.Trim())
                        .Build();

                    _qualaraLogger.Info($"{nameof(AuthenticateAsync)} :: ExtranetServiceClient and AppStoreAccountInfoRequest build");

                    // True means the account was accepted. False leads to the
                    // unable-to-find-account alert.
                    var result = await client.AppStore.AuthenticateAsync(appStoreAccountInfo);

                    if (result)
                    {
                        _qualaraLogger.Info($"{nameof(AuthenticateAsync)} :: Succesfully authenticated, now activating");

                        // ACTIVATE
                        var retVal = await QUALARAFunctions.ActivateOnline(Username.Trim());

                        // ActivateOnline gets the trimmed username, and its integer result selects
                        // one of the three branches below.
                        error = retVal;

                        if (error == 0)
                        {
                            _qualaraLogger.Info($"{nameof(AuthenticateAsync)} :: Succesfully activated");
                             
                            // Both settings changes are made before SaveSystemSettings, so the
                            // saved settings include them.
                            SystemSettings.Instance.LastSubscriptionCheck = System.DateTime.Now;

                            QUALARAFunctions.RequireActivation = false;
                            SystemSettings.Instance.SaveSystemSettings();

                            // The MDM file is removed only after a successful activation; a failed
                            // attempt leaves it in place for a later appearance.
                            if (DoesMDMAuthenticationInfoExist())
                            {
                                RemoveMDMAuthenticationInfo();
                            }
                            
                            // Subscribers are notified first, then the pop back to the root page
                            // is queued on the main thread.
                            QUALARAFunctions.OnSubscriptionChanged();
                            Device.BeginInvokeOnMainThread(async () => await Application.Current.MainPage.Navigation.PopToRootAsync());
                        }
                        else if(error == 10096 || error == 10077) 
                        {
                            _qualaraLogger.Error($"{nameof(AuthenticateAsync)} :: Failed to download required pre-config, errorcode: {error}");
                            // These two codes are logged as pre-config download failures and get a
                            // warning alert instead of the generic sign-in error.
                            Device.BeginInvokeOnMainThread(async () => await Application.Current.MainPage.DisplayAlert(ResourceMobile.MSG_TITLE_WARNING, ResourceMobile.PRECONFIG_DOWNLOAD_FAILURE, ResourceMobile.OK));
                        }
                        else
                        {
                            _qualaraLogger.Error($"{nameof(AuthenticateAsync)} :: Failed to activate online, errorcode: {error}");
                            Device.BeginInvokeOnMainThread(async () => 
                            {
                                // By default the code is formatted into the generic text, so code
                                // 500 shows MESSAGE_ERROR_OCCURRED with 500 filled in. The checks
                                // below replace that text for specific codes.
                                var message = string.Format(ResourceMobile.MESSAGE_ERROR_OCCURRED, error);

                                // 1715 and 1716 use the version-too-old text, still formatted with
                                // the code. 374, 375 and 391 use the already-activated text
                                // without the code.
                                if (error == 1715 || error == 1716)
                                {
                                    message = string.Format(ResourceMobile.MESSAGE_SUBSCRIPTION_SERVICE_QUALARA_VERSION_TOO_OLD, error);
                                }
                                else if (error == 374 || error == 375 || error==391)
                                {
                                    message = ResourceMobile.MESSAGE_LICENSE_ALREADY_ACTIVATED;
                                }

                                await Application.Current.MainPage.DisplayAlert(ResourceMobile.SIGN_IN_ERROR, message, ResourceMobile.TRY_AGAIN);
                            });
                        }
                    }
                    else
                    {
                        _qualaraLogger.Warn($"{nameof(AuthenticateAsync)} :: Authentication failed");
                        Device.BeginInvokeOnMainThread(async () => await Application.Current.MainPage.DisplayAlert(ResourceMobile.SIGN_IN, ResourceMobile.STORE_MESSAGE_UNABLE_TO_FIND_ACCOUNT, ResourceMobile.TRY_AGAIN));
                    }
                }
                else
                {
                    _qualaraLogger.Warn($"{nameof(AuthenticateAsync)} :: Subscription service unreachable");
                    // Covers both a reported internet outage and a failed reachability check; the
                    // alert does not tell them apart.
                    Device.BeginInvokeOnMainThread(async () => await Application.Current.MainPage.DisplayAlert(ResourceMobile.NETWORK_ERROR, ResourceMobile.STORE_MESSAGE_PROBLEM_SIGN_IN, ResourceMobile.TRY_AGAIN));
                }
            }
            catch (Exception ex)
            {
                _qualaraLogger.Error(ex);
                // An exception from the reachability check, client build, authentication or
                // activation lands here, and its raw message is shown to the user.
                Device.BeginInvokeOnMainThread(async () => await Application.Current.MainPage.DisplayAlert(ResourceMobile.SIGN_IN_ERROR, ex.Message, ResourceMobile.TRY_AGAIN));
            }
            finally
            {
                // Runs after every outcome of the try, so the busy flag reset is queued and the
                // client is disposed even after an exception.
                Device.BeginInvokeOnMainThread(() => IsBusy = false);
                if(client != null)
                {
                    client.Dispose();
                }
            }
        }
    }
}
