/*
 * Reads platform connectivity through Xamarin.Essentials and turns it into two static values on
 * QUALARAFunctions: InternetAvailable and BandWidth. Each refresh stores NetworkAccess and the
 * connection profiles in fields. It then sets availability to CHECKING or UNAVAILABLE at once and
 * starts an HTTP probe, whose outcome is published through OnInternetAvailabilityChanged. Change
 * notifications arrive only between RegisterForNetworkStatusChangeNotification and
 * UnRegisterForNetworkStatusChangeNotification.
 */
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Mobile.App.Models.InternetAvailabilityEvent;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// Publishes internet availability and bandwidth level to QUALARAFunctions, both at construction
    /// and on every connectivity change.
    /// </summary>
    public class NetworkStatus
    {
        private readonly IQualaraLogger _qualaraLogger = DependencyService.Get<IQualaraLogManager>().GetLog();

        /// <summary>
        /// Last seen access level and profiles; both checks read these fields, so each caller
        /// assigns them before running the checks.
        /// </summary>
        private NetworkAccess _connectivity;
        private IEnumerable<ConnectionProfile> _connectionProfiles;


        public NetworkStatus()
        {
            SetNetworkStatus();
        }

        public void SetNetworkStatus()
        {
            _qualaraLogger.Info("SetNetworkstatus called.");
            _connectivity = Connectivity.NetworkAccess;
            _connectionProfiles = Connectivity.ConnectionProfiles;

            CheckConnectivity();
            CheckConnectionProfiles();
        }

        private void CheckConnectivity()
        {
            // Only NetworkAccess.Internet gives CHECKING; any other level, such as
            // ConstrainedInternet or Local, gives UNAVAILABLE until the probe reports.
            QUALARAFunctions.InternetAvailable = _connectivity == NetworkAccess.Internet ? InternetAvailability.CHECKING : InternetAvailability.UNAVAILABLE;

            _qualaraLogger.Info($"Internet connectivity checked {QUALARAFunctions.InternetAvailable}");

            // recheck connectivity
            Task.Factory.StartNew(async () =>
            {
                if (await TestForConnectivity())
                {
                    QUALARAFunctions.OnInternetAvailabilityChanged(new InternetAvailabilityChangedArgs(InternetAvailability.AVAILABLE));
                }
                else
                {
                    QUALARAFunctions.OnInternetAvailabilityChanged(new InternetAvailabilityChangedArgs(InternetAvailability.UNAVAILABLE));
                }
            }).ConfigureAwait(false);


        }

        /// <summary>
        /// Returns true only for a success status code received within 20 seconds; a non-success
        /// status, the timeout or any other exception yields false.
        /// </summary>
        private async Task<bool> TestForConnectivity()
        {
            bool connectivity = false;

            var proxySettings = DependencyService.Get<IProxyInfoProvider>().GetProxySettings();

            var testUri = new Uri(SystemSettings.Instance.ConnectivityCheckAddress);
            var cancellationTokenSource = new CancellationTokenSource();
            cancellationTokenSource.CancelAfter(new TimeSpan(0, 0, 20));

            var clientHandler = new HttpClientHandler();
            // With no proxy from the platform provider, the handler bypasses proxies entirely;
            // otherwise every request goes through the provided one.
            if (proxySettings == null)
            {
                clientHandler.UseProxy = false;
            }
            else
            {
                clientHandler.UseProxy = true;
                clientHandler.Proxy = proxySettings;
            }
            try
            {
                // Passing true makes the client own the handler, so disposing the client also
                // disposes the handler.
                HttpClient _httpClient = new HttpClient(clientHandler, true);
                var response = await _httpClient.GetAsync(testUri, cancellationTokenSource.Token).ConfigureAwait(false);
                if (response.IsSuccessStatusCode)
                {
                    connectivity = true;
                }
                else
                {
                    _qualaraLogger.Warn($"{nameof(TestForConnectivity)}: Received statuscode {response.StatusCode} from connectivity check on {response.RequestMessage.RequestUri}");
                }

                return connectivity;
            }
            catch (Exception ex)
            {
                _qualaraLogger.Warn(ex, "Exception during connectivity check");
                return connectivity;
            }

        }

        /// <summary>
        /// For example, a WiFi profile alone gives HIGH_BANDWIDTH, while only a Bluetooth profile,
        /// or an empty profile list, gives LOW_BANDWITH.
        /// </summary>
        private void CheckConnectionProfiles()
        {
            //Check If Wifi, Ethernet or Cellular -> ConnectivityLevel == HIGH_BANDWIDTH
            if (_connectionProfiles.Any(profile => profile == ConnectionProfile.WiFi || profile == ConnectionProfile.Ethernet || profile == ConnectionProfile.Cellular))
            {
                QUALARAFunctions.BandWidth = ConnectivityLevel.HIGH_BANDWIDTH;
                _qualaraLogger.Info(" activeConnectionTypes included Desktop, Wifi HIGH_BBANDWITH set.");
            }
            else
            {
                _qualaraLogger.Info(" activeConnectionTypes did NOT included Desktop, Wifi");
                QUALARAFunctions.BandWidth = ConnectivityLevel.LOW_BANDWITH;
            }

            _qualaraLogger.Info($"ConnectivityLevel: {QUALARAFunctions.BandWidth}");
        }

        public void RegisterForNetworkStatusChangeNotification()
        {
            _qualaraLogger.Info(nameof(RegisterForNetworkStatusChangeNotification)+ " called");
            // Each call adds one more subscription, so two calls run both checks twice per change
            // until unregistered twice.
            Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
        }

        void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            _qualaraLogger.Info("OnConnectivityChange called");
            // Takes the new values from the event arguments instead of querying Connectivity
            // again.
            _connectionProfiles = e.ConnectionProfiles;
            _connectivity = e.NetworkAccess;

            CheckConnectivity();
            CheckConnectionProfiles();
        }


        public void UnRegisterForNetworkStatusChangeNotification()
        {
            _qualaraLogger.Info(nameof(UnRegisterForNetworkStatusChangeNotification) + " called");
            Connectivity.ConnectivityChanged -= Connectivity_ConnectivityChanged;
        }

        private void LogException(Exception ex)
        {
            if (ex != null)
            {
                _qualaraLogger.Error(ex, ex.Message);
                if (ex.InnerException != null)
                {
                    _qualaraLogger.Error(ex.InnerException, ex.InnerException.Message);
                }
            }
        }

    }
}
