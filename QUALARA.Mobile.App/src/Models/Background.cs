/*
 * Decides whether the background data-update service may start, based on subscription, license,
 * settings and local database state. On first use it creates the activation object. If the
 * database status was never set, it also runs a data check for the current app mode. Start is
 * allowed only when the app is in full mode, the license is ACTIVE, data updates are enabled, and
 * the database doesn't report missing data. Any exception is logged and yields false.
 */
using QUALARA.Mobile.App.Exceptions;
using QUALARA.Mobile.App.Extensions;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Mobile.App.Services;
using QUALARA.Mobile.App.Subscription.Enums;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Models
{
    public class Background : IBackground
    {
        private readonly ILogger<Background> _logger;
        private readonly ILocalStorage _localStorage;
        private readonly ISubscriptionService _subscriptionService;
        private readonly IDatabase _database;
        private readonly ISystemSettings _systemSettings;

        public Background(ILogger<Background> logger,
                          ILocalStorage localStorage,
                          ISubscriptionService subscriptionService,
                          IDatabase database,
                          ISystemSettings systemSettings)
        {
            _logger = logger;
            _localStorage = localStorage;
            _subscriptionService = subscriptionService;
            _database = database;
            _systemSettings = systemSettings;
        }

        /// <summary>
        /// Used by Android and IOS to check if starting background update service is allowed
        /// </summary>
        public async Task<bool> AllowStartCheckUpdateBackgroundService()
        {
            _logger.LogInformation("Check if app is allowed to start update background service");

            try
            {
                // SubscriptionInfo is read from QualaraActivation below, so the activation object
                // is created here if it doesn't exist yet.
                if (_subscriptionService.QualaraActivation == null)
                {
                    _logger.LogInformation("_activation null, initialize");
                    await _subscriptionService.InitialiseActivationObject();
                }

                bool isInFullMode = _subscriptionService.QualaraActivation.SubscriptionInfo.InFullMode();
                LicenseValidity licenseValidity = await _subscriptionService.QualaraActivation.SubscriptionInfo.GetLicenseStatusAsync();
                bool isDateUpdatesEnabled = _systemSettings.DataUpdatesEnabled;

                //check if data available
                if (_database.DBStatus == CRSDBStatus.NOT_SET)
                {
                    _logger.LogInformation("DBStatus not set, call CheckData()");
                    // DBStatus is read again after this call, both for the log and for the
                    // decision, so the result uses whatever status CheckData leaves.
                    await _database.CheckData(_subscriptionService.QualaraActivation.SubscriptionInfo.AppMode);
                }

                _logger.LogInformation("Is in full-mode: {0:G}", isInFullMode);
                _logger.LogInformation("License status: {0:G}", licenseValidity);
                _logger.LogInformation("Is data updates enabled: {0:G}", isDateUpdatesEnabled);
                _logger.LogInformation("DBStatus: {0:G}", _database.DBStatus);

                // For example, full mode with an ACTIVE license and updates enabled still gives
                // false if DBStatus is DB_DATA_MISSING. Any other status, including NOT_SET,
                // passes the last test.
                bool canStartUpdateService = isInFullMode &&
                                             licenseValidity == LicenseValidity.ACTIVE &&
                                             isDateUpdatesEnabled &&
                                             _database.DBStatus != CRSDBStatus.DB_DATA_MISSING;

                _logger.LogInformation("Is allowed to start update background service: {0:G}", canStartUpdateService);

                return canStartUpdateService;

            }
            catch (QualaraException ex1)
            {
                // QualaraException is caught first so its ErrorCode reaches the log. Other
                // exceptions get only a warning plus the exception.
                _logger.LogError($"CheckData returned error {ex1.ErrorCode}, not allowed to start");
                _logger.LogException(ex1);
            }
            catch (Exception ex2)
            {
                _logger.LogWarning("Not allowed to start");
                _logger.LogException(ex2);
            }

            // This is reached only through one of the catch blocks, so any failure refuses the
            // start.
            return false;
        }
    }
}
