/*
 * Runs the app's startup sequence and then acts on any deep link the app was launched with.
 * LoadData first treats a missing Data subfolder path as a first run. It then initializes
 * settings, the activation object, the device check, any pre-configuration and the database. After
 * that a two-step state loop prepares the temp and logo folders and may start the background
 * update service, and AppInitialized is raised only when every step succeeds. ProcessStartUpUri
 * takes a launch URL from a JSON file in the temp folder or from system settings, and dispatches
 * by host either to subscription activation or to setNavigationByUri, which picks a page from the
 * "page" query value and the subscribed product. The launch file is only found once
 * QUALARAFunctions.TempPath has been set, which LoadData does, and the methods share state through
 * static members of QUALARAFunctions and the QUALARAVehicle singleton.
 */
using CommunityToolkit.Mvvm.Messaging.Messages;
using QUALARA.Mobile.App.DataAccess;
using QUALARA.Mobile.App.DataAccess.Enums;
using QUALARA.Mobile.App.DataAccess.Interfaces;
using QUALARA.Mobile.App.Exceptions;
using QUALARA.Mobile.App.Extensions;
using QUALARA.Mobile.App.Helpers;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Subscription;
using QUALARA.Mobile.App.Views;
using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Reflection;
using Microsoft.Maui.ApplicationModel;

namespace QUALARA.Mobile.App.Services
{
    /// <summary>
    /// Holds only injected services and the AppInitialized event; all per-call data lives in locals
    /// or in static members of QUALARAFunctions and QUALARAVehicle, so calling LoadData again
    /// overwrites that shared state rather than this object's.
    /// </summary>
    public class AppInitializationService : IAppInitializationService
    {
        // fields -----------------

        private readonly ILogger _logger;
        private readonly ILocalStorage _localStorage;
        private readonly Models.ILocalization _localization;
        private readonly ISystemSettings _systemSettings;
        private readonly ISubscriptionService _subscriptionService;
        private readonly IDatabase _database;
        /// <summary>
        /// Used only from LoadData, and only when activation is not required and the subscription
        /// reports a pre-configuration.
        /// </summary>
        private readonly IPreConfig _preConfig;
        /// <summary>
        /// Gates whether LoadData's second state starts the update background service.
        /// </summary>
        private readonly IBackground _background;
        private readonly INavigationService _navigationService;
        // -------------------------

        // events -----------------

        public event EventHandler AppInitialized;

        // constructors -----------------

        public AppInitializationService(ILogger<AppInitializationService> logger,
                                        ILocalStorage localStorage,
                                        Models.ILocalization localization,
                                        Models.ISystemSettings systemSettings,
                                        ISubscriptionService subscriptionService,
                                        Models.IDatabase database,
                                        Models.IPreConfig preConfig,
                                        Models.IBackground background,
                                        INavigationService navigationService)
        {
            // The constructor only stores references; no dependency is called until LoadData or
            // ProcessStartUpUri runs.
            _logger = logger;
            _localStorage = localStorage;
            _localization = localization;
            _systemSettings = systemSettings;
            _subscriptionService = subscriptionService;
            _database = database;
            _preConfig = preConfig;
            _background = background;

            _navigationService = navigationService;
        }

        // private methods -----------------

        private async Task<bool> IsFirstInitialisation()
        {
            // A first run is inferred when no usable path comes back for the Data subfolder: null,
            // empty and whitespace all count. It reads DataStorageType.Value, so it relies on
            // LoadData assigning the default storage type before calling it.
            return string.IsNullOrWhiteSpace(await _localStorage.GetSubFolderPathAsync(QUALARAFunctions.DataStorageType.Value, "Data", false));
        }

        // public methods ---------------

        public async Task<int> LoadData(IProgress<ProgressStatus> progressStatus)
        {
            // Returns the int value of ESystemVariable.SYS_NO_ERROR on success. Otherwise it
            // returns the code of a QualaraException from the first phase, int.MaxValue for any
            // other exception there, or the EAppError code set by the state loop. An early return
            // from the catch blocks skips the state loop and the AppInitialized event.
            _logger.LogInformation("LoadData called.");

            TimeSpan time500 = new TimeSpan(0, 0, 0, 0, 500);
            Stopwatch stopWatch = new Stopwatch();

            _logger.LogInformation("Check for connectivity");

            // Defaults the storage type to local only when nothing has set it yet;
            // IsFirstInitialisation depends on this value.
            QUALARAFunctions.DataStorageType ??= Models.Enums.StorageType.STORAGE_LOCAL;

            // Favourites are replaced by a new empty list on every call, so running LoadData again
            // drops any favourites held in memory.
            QUALARAFunctions.QUALARAFavourites = new List<QUALARAFavourite>();

            // get assembly where QUALARAFunctions is on order to use it to load embedded resources
            Assembly resourceAssembly = typeof(Models.QUALARAFunctions).GetTypeInfo().Assembly;

            stopWatch.Start();

            bool isFirstInitialisation;
            int result;

            try
            {
                // Must be read before InitializeAppSettings, which receives the flag.
                isFirstInitialisation = await IsFirstInitialisation();

                await _systemSettings.InitializeAppSettings(isFirstInitialisation);

                _logger.LogInformation("Check QUALARA license.");

                // The returned activation object supplies SubscriptionInfo both to the
                // pre-configuration check and to the database initialization below.
                var activation = await _subscriptionService.InitialiseActivationObject();

                await _subscriptionService.VerifyDeviceId();

                // The pre-configuration is checked only on activated devices; a nonzero result is
                // thrown as QualaraException and becomes the return value of LoadData.
                if (!_subscriptionService.RequireActivation)
                {
                    if (activation.SubscriptionInfo?.HasPreConfig ?? false)
                    {
                        result = await _preConfig.CheckAndUpdatePreConfig(_subscriptionService.QualaraActivation.SubscriptionInfo, null, false);
                        if (result != 0)
                        {
                            throw new QualaraException(result);
                        }
                    }
                }

                _logger.LogInformation("Check Database");

                // activation.SubscriptionInfo is dereferenced without a null check here. If it is
                // null, the NullReferenceException lands in the general catch and LoadData returns
                // int.MaxValue.
                await _database.Init(activation.SubscriptionInfo.AppMode, _subscriptionService.RequireActivation, progressStatus);
            }

            catch(QualaraException ex)
            {
                // This catch has to stay before the general Exception catch. The code travels back
                // unchanged, so a failed pre-configuration returns exactly the value
                // CheckAndUpdatePreConfig produced.
                _logger.LogErrorCode("LoadData", ex.ErrorCode);
                return ex.ErrorCode;
            }
            
            catch (Exception ex)
            {
                _logger.LogException(ex);
                // int.MaxValue marks a failure that has no app error code; QualaraException failures
                // return their own code.
                return int.MaxValue;
            }
        
            // STATE starts at 1 and is incremented after each pass. The loop stops after
            // NUM_STATES passes or at the first error. Example: if state 1 sets STORAGE_EXCEPTION,
            // the break leaves only the switch; ++STATE gives 2, but the error test fails, so
            // state 2 and the background service are skipped.
            int STATE = 1, error = (int)ESystemVariable.SYS_NO_ERROR;
            const int NUM_STATES = 2;

            do
            {
                switch (STATE)
                {
                    case 1:

                        // Stored statically because launchOptionInfoFilePath builds the
                        // launch-file path from it; until this runs, ProcessStartUpUri finds no
                        // launch file.
                        QUALARAFunctions.TempPath = await Utils.GetInternalTempStoragePath(_localStorage);

                        if (string.IsNullOrWhiteSpace(QUALARAFunctions.TempPath))
                        {
                            error = (int)EAppError.STORAGE_EXCEPTION;
                            // The break exits the switch, not the do loop; the while condition is
                            // what ends the loop on this error.
                            break;
                        }

                        // The logo folder always lives under local storage, whatever
                        // DataStorageType holds.
                        QUALARAFunctions.LogosPath = await _localStorage.GetSubFolderPathAsync(Models.Enums.StorageType.STORAGE_LOCAL, Path.Combine("Temp", "Logos"), true);

                        if (string.IsNullOrWhiteSpace(QUALARAFunctions.LogosPath))
                        {
                            error = (int)EAppError.STORAGE_PATH;
                            break;
                        }

                        // The embedded logo is copied only when this file is missing, so an
                        // existing file is left as it is.
                        string logoPath = Path.Combine(QUALARAFunctions.LogosPath, "qualara_footer_logo_embedded.svg");

                        if (!File.Exists(logoPath))
                        {
                            // progressStatus is dereferenced here outside any try block, so
                            // callers must pass a non-null reporter. A null one would fault the
                            // returned task instead of producing an error code.
                            progressStatus.Report(new ProgressStatus(ResourceMobile.COPY_FOOTER_LOGO_PACKAGE));
                            try
                            {
                                // GetManifestResourceStream returns null when no resource has this
                                // exact name. Reading Length then throws, and the catch below
                                // turns that into WRITE_FILE.
                                using (var resourceLogo = resourceAssembly.GetManifestResourceStream("QUALARA.Mobile.App.Resources.Images.qualara_footer_logo_embedded.svg"))
                                using (var logoFile = File.Create(logoPath, (int)resourceLogo.Length))
                                {
                                    // The whole resource is buffered in one array sized to the
                                    // stream length, and that array is then written to the file.
                                    Byte[] buffer = new Byte[resourceLogo.Length];
                                    resourceLogo.Read(buffer, 0, buffer.Length);
                                    logoFile.Write(buffer, 0, buffer.Length);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any failure while opening, reading or writing maps to
                                // WRITE_FILE, which ends the state loop before state 2.
                                error = (int)EAppError.WRITE_FILE;
                                _logger.LogException(ex, error);
                            }
                        }
                        break;
                    case 2:

                        // The update service is resolved through ServiceHelper at this point
                        // rather than injected, and it is started only when the background
                        // settings allow it.
                        if(await _background.AllowStartCheckUpdateBackgroundService())
                        {
                            await ServiceHelper.GetService<ICheckUpdateBackgroundService>().Start();
                        }
                        break;
                    default:
                        break;
                }
            }
            while (++STATE <= NUM_STATES && error == (int)ESystemVariable.SYS_NO_ERROR);

            stopWatch.Stop();

            if (error != (int)ESystemVariable.SYS_NO_ERROR)
            {
                _logger.LogErrorCode("LoadData", error);
            }
            else
            {
                // Handlers receive null for both sender and arguments, so they must not rely on
                // either.
                AppInitialized?.Invoke(null, null);
            }

            return error;
        }

        public async Task<bool> ProcessStartUpUri(string startUpUriString = null)
        {
            // The result says whether a recognised link kind took over navigation. It is true for
            // subscription, startview and app.rescueguide.example hosts even when their handler
            // reports an error, and false when no usable link is present.
            Uri startUpUri = null;
            string host = string.Empty;
            bool navigatedAway = false;

            // State 1 finds the URL and state 2 parses and dispatches it. Setting STATE to
            // NUM_STATES before a break ends the loop, because ++STATE then exceeds NUM_STATES.
            // Example: with no URL, STATE becomes 2, then 3, and the loop stops.
            int STATE = 1, error = (int)ESystemVariable.SYS_NO_ERROR;
            const int NUM_STATES = 2;

            do
            {
                switch (STATE)
                {
                    case 1:
                        // A launch file takes precedence over any StartUpUri already in settings.
                        // Its URL replaces the setting, and that includes replacing it with null
                        // when the file cannot be read or parsed.
                        if (doesLaunchOptionInfoExist())
                        {
                            _logger.LogInformation("LaunchOptionFile found");
                            var launchOptionInfo = readLaunchOptionInfo();
                            _systemSettings.StartUpUri = launchOptionInfo?.LaunchOptionUrl;
                            // The file is removed whether or not reading it succeeded, so a
                            // malformed file is consumed once and not retried.
                            removeLaunchOptionInfoFile();
                        }

                        if (string.IsNullOrWhiteSpace(_systemSettings.StartUpUri))
                        {
                            STATE = NUM_STATES;
                            break;
                        }
                        else
                        {
                            _logger.LogInformation("ProcessStartUpUri called using uri: " + _systemSettings.StartUpUri);
                            // A stored value that is not a valid absolute URI leaves startUpUri
                            // null, which state 2 treats as no link; StartUpUri is cleared either
                            // way.
                            Uri.TryCreate(_systemSettings.StartUpUri, UriKind.Absolute, out startUpUri);
                            // Clearing the setting means the same link is not handled again by a
                            // later call.
                            _systemSettings.StartUpUri = null;
                        }
                        break;
                    case 2:

                        if (startUpUri is null)
                        {
                            STATE = NUM_STATES;
                            break;
                        }
                        else
                        {
                            try
                            {
                                // A link without a query string is ignored even when its host is
                                // recognised; for example, a startview link with no "?" stops here
                                // with navigatedAway still false.
                                if (string.IsNullOrWhiteSpace(startUpUri.Query))
                                {
                                    STATE = NUM_STATES;
                                    break;
                                }
                                else
                                {
                                    // The query is decoded once here and again by
                                    // ParseQueryString, which also strips the leading "?". An
                                    // encoded "&" or "=" inside a value therefore acts as a
                                    // separator, and link builders cannot rely on escaping those
                                    // characters.
                                    var queryDictionary = System.Web.HttpUtility.ParseQueryString(System.Web.HttpUtility.UrlDecode(startUpUri.Query));

                                    if (!string.IsNullOrWhiteSpace(startUpUri.AbsolutePath) && startUpUri.AbsolutePath.Length > 5)
                                    {
                                        // Only leading slashes are trimmed, so a multi-segment
                                        // path such as "/startview/x" becomes "startview/x" and
                                        // falls to the default case.
                                        host = startUpUri.AbsolutePath.TrimStart('/').ToLower();
                                    }
                                    else if (!string.IsNullOrWhiteSpace(startUpUri.Host))
                                    {
                                        host = startUpUri.Host.ToLower();
                                    }

                                    switch (host)
                                    {
                                        // These hosts are accepted but do nothing. State 2 is the
                                        // last state, so the loop ends with navigatedAway still
                                        // false.
                                        case "vehicle_list":
                                        case "update":
                                            break;
                                        case "subscription":
                                            navigatedAway = true;
                                            // navigatedAway is set before the call, so it stays
                                            // true even when activation returns a nonzero code;
                                            // that code is then logged after the loop.
                                            error = await _subscriptionService.ProcessActivationByUri(queryDictionary);
                                            break;
                                        case "startview":
                                        case "app.rescueguide.example":
                                            navigatedAway = true;
                                            error = await setNavigationByUri(queryDictionary);
                                            break;
                                        // For an unknown host this ends the loop the same way the
                                        // natural end after state 2 would.
                                        default:
                                            STATE = NUM_STATES;
                                            break;
                                    }
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Parsing or handler exceptions are logged and swallowed. If one
                                // is thrown after navigatedAway was set, the method still returns
                                // true.
                                STATE = NUM_STATES;
                                _logger.LogException(ex);
                                break;
                            }
                        }
                    default:
                        break;
                }
            }
            while (++STATE <= NUM_STATES && error == (int)ESystemVariable.SYS_NO_ERROR);

            if (error != (int)ESystemVariable.SYS_NO_ERROR)
            {
                _logger.LogErrorCode("ProcessStartUpUri", error);
            }

            return navigatedAway;
        }

        private async Task<int> setNavigationByUri(NameValueCollection queryDictionary)
        {
            // State 1 reads the page name, the clear flag and the subscribed product, and state 2
            // chooses the target page. Most navigation is queued with BeginInvokeOnMainThread, so
            // this method can return before those navigations and their follow-up events have run.
            string page = string.Empty;
            bool clearStack = true;
            string numberPlate = string.Empty;
            string vinCode = string.Empty;
            string countryId = string.Empty;
            uint recId;
            // The product stays 0 when no subscription info is available, and the product gates
            // the vincode and numberplate pages.
            QUALARAProduct product = 0;

            // A vehicle is blocked only when its type is outside the lite license and the
            // subscription is in the lite edition. A missing activation or missing subscription
            // info counts as not lite, so the vehicle is allowed.
            bool isVehicleTypeUnavailableInLicense(in VehicleType vehicleType)
            {
                if (!Vehicle.IsVehicleTypeAvailableInLiteLicense(vehicleType))
                {
                    return _subscriptionService.QualaraActivation?.SubscriptionInfo?.InLiteEdition() ?? false;
                }
                return false;
            }

            int STATE = 1, error = (int)ESystemVariable.SYS_NO_ERROR;
            const int NUM_STATES = 2;

            do
            {
                switch (STATE)
                {
                    case 1:
                        // An empty query collection ends the loop after state 1, so no page is
                        // chosen.
                        if (queryDictionary.Count > 0)
                        {
                            string tempPage = queryDictionary["page"]?.ToLower();

                            page = tempPage;
                            // The clear flag defaults to true when it is missing or blank.
                            // Otherwise Convert.ToBoolean accepts only "true" or "false" in any
                            // case; "clear=1" throws FormatException, which reaches
                            // ProcessStartUpUri's catch.
                            clearStack = string.IsNullOrWhiteSpace(queryDictionary["clear"]) || Convert.ToBoolean(queryDictionary["clear"]);

                            // QualaraActivation itself is dereferenced here, so it must already be
                            // set; only its SubscriptionInfo may be null.
                            if (_subscriptionService.QualaraActivation.SubscriptionInfo != null)
                            {
                                product = _subscriptionService.QualaraActivation.SubscriptionInfo.Product;
                            }
                        }
                        else
                        {
                            STATE = NUM_STATES;
                            break;
                        }
                        break;
                    case 2:

                        // A missing "page" value leaves page null, which matches no case and ends
                        // the method with no navigation.
                        switch (page)
                        {
                            case "vincode":
                                // VIN lookup is offered only for the listed products; any other
                                // product sets STATE to NUM_STATES, which ends the loop just as
                                // the natural end of state 2 would.
                                switch (product)
                                {
                                    case QUALARAProduct.QUALARA_FULL:
                                    case QUALARAProduct.MiTAC:
                                    case QUALARAProduct.MOPWEB:
                                    case QUALARAProduct.MOPWEB_FULL:
                                        // Query values are copied into locals before the lambda,
                                        // because the lambda runs later on the main thread.
                                        vinCode = queryDictionary["vin"];
                                        countryId = queryDictionary["country"];
                                        MainThread.BeginInvokeOnMainThread(async () =>
                                        {
                                            // The page is opened first, and registration data is
                                            // filled in only for a 17-character VIN with a country
                                            // present. The navigation call sits outside the try
                                            // below.
                                            await _navigationService.NavigateTo<VINCodeSelectionPage>(clearStack);
                                            if (!string.IsNullOrWhiteSpace(vinCode) && !string.IsNullOrWhiteSpace(countryId) && vinCode.Length == 17)
                                            {
                                                try
                                                {
                                                    // A non-numeric country throws FormatException and a
                                                    // value outside the int range throws
                                                    // OverflowException; both are logged and the lookup
                                                    // is skipped. A number with no matching QUALARACountry
                                                    // is cast without a check.
                                                    QUALARACountry country = (QUALARACountry)Convert.ToInt32(countryId);

                                                    // The static message is set before the 500 ms delay,
                                                    // and OnVinCodeByUri is raised after it, so whatever
                                                    // handles that event reads the message set here.
                                                    QUALARAFunctions.registrationInfoMessage = new RegistrationInfoMessage
                                                    {
                                                        regNr = vinCode,
                                                        regCountry = country
                                                    };
                                                    await Utils.DelayTask(500);
                                                    QUALARAFunctions.OnVinCodeByUri();

                                                }
                                                catch (FormatException ex)
                                                {
                                                    _logger.LogException(ex);
                                                }
                                                catch (OverflowException ex)
                                                {
                                                    _logger.LogException(ex);
                                                }
                                                catch (Exception ex)
                                                {
                                                    _logger.LogException(ex);
                                                }
                                            }
                                        });
                                        break;
                                    default:
                                        STATE = NUM_STATES;
                                        break;
                                }
                                break;

                            case "numberplate":
                                switch (product)
                                {
                                    // MOPWEB and MOPWEB_FULL appear in both the VIN list and this
                                    // list, so those products can use either page.
                                    case QUALARAProduct.QUALARA_UK:
                                    case QUALARAProduct.MiTAC_UK:
                                    case QUALARAProduct.MOPWEB_UK:
                                    case QUALARAProduct.MOPWEB:
                                    case QUALARAProduct.MOPWEB_FULL:
                                        numberPlate = queryDictionary["regnr"];
                                        countryId = queryDictionary["country"];
                                        // state, color and vehicle_type are optional. Each of them
                                        // is applied only when it is present and valid.
                                        string usaState = queryDictionary["state"];
                                        string npColor = queryDictionary["color"]?.ToLower();
                                        string vehicleTypeCode = queryDictionary["vehicle_type"]?.ToLower();

                                        MainThread.BeginInvokeOnMainThread(async () =>
                                        {
                                            await _navigationService.NavigateTo<LicensePlateSelectionPage>(clearStack);
                                            if (!string.IsNullOrWhiteSpace(numberPlate) && !string.IsNullOrWhiteSpace(countryId))
                                            {

                                                try
                                                {
                                                    QUALARACountry country = (QUALARACountry)Convert.ToInt32(countryId);

                                                    QUALARAFunctions.registrationInfoMessage = new RegistrationInfoMessage
                                                    {
                                                        regNr = numberPlate,
                                                        regCountry = country
                                                    };
                                                    // A US state is kept only when it has exactly two
                                                    // characters, and it is stored in upper case: "ny"
                                                    // becomes "NY".
                                                    if (!string.IsNullOrWhiteSpace(usaState) && usaState.Length == 2)
                                                    {
                                                        QUALARAFunctions.registrationInfoMessage.usaStateAbbr = usaState.ToUpper();
                                                    }
                                                    if (!string.IsNullOrWhiteSpace(npColor))
                                                    {
                                                        // The colour code starts at 0, meaning none, and
                                                        // only white, blue and green change it. A value such
                                                        // as "red" leaves it at 0, and no colour is
                                                        // assigned.
                                                        CheColorCode colorCode = (CheColorCode)0;
                                                        switch (npColor)
                                                        {
                                                            case "white":
                                                                colorCode = CheColorCode.CHE_COLOR_WHITE;
                                                                break;
                                                            case "blue":
                                                                colorCode = CheColorCode.CHE_COLOR_BLUE;
                                                                break;
                                                            case "green":
                                                                colorCode = CheColorCode.CHE_COLOR_GREEN;
                                                                break;
                                                        }
                                                        if (colorCode > 0)
                                                        {
                                                            QUALARAFunctions.registrationInfoMessage.cheColorCode = colorCode;
                                                        }
                                                    }
                                                    if (!string.IsNullOrWhiteSpace(vehicleTypeCode))
                                                    {
                                                        // The value is lower-cased, and Enum.TryParse
                                                        // matches it against the enum's names or accepts a
                                                        // number. A parsed number that is not a defined
                                                        // member, or the dummy member, is reset to 0.
                                                        // Example: "99" parses, but if 99 is not defined it
                                                        // becomes 0 and no vehicle type is set.
                                                        if (Enum.TryParse(vehicleTypeCode, out FinlandVehicleTypeCode fiVehicleTypeCode))
                                                        {
                                                            if (!Enum.IsDefined(typeof(FinlandVehicleTypeCode), fiVehicleTypeCode) || fiVehicleTypeCode == FinlandVehicleTypeCode.dummy)
                                                            {
                                                                fiVehicleTypeCode = 0;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            fiVehicleTypeCode = vehicleTypeCode switch
                                                            {
                                                                "moped" => FinlandVehicleTypeCode.moped,
                                                                "car" => FinlandVehicleTypeCode.car,
                                                                "motorcycle" => FinlandVehicleTypeCode.motorcycle,
                                                                "tractor" => FinlandVehicleTypeCode.tractor,
                                                                "allterrainvehicle" => FinlandVehicleTypeCode.allterrainvehicle,
                                                                "transferpermitnumber" => FinlandVehicleTypeCode.transferpermitnumber,
                                                                "exportregistration" => FinlandVehicleTypeCode.exportregistration,
                                                                _ => 0,
                                                            };
                                                        }

                                                        // Only a positive code is copied into the
                                                        // registration message; 0 means no vehicle type.
                                                        if (fiVehicleTypeCode > 0)
                                                        {
                                                            QUALARAFunctions.registrationInfoMessage.FinlandVehicleTypeCode = fiVehicleTypeCode;
                                                        }
                                                    }
                                                    await Utils.DelayTask(500);
                                                    QUALARAFunctions.OnLicensePlateByUri();

                                                }
                                                catch (FormatException ex)
                                                {
                                                    _logger.LogException(ex);
                                                }
                                                catch (OverflowException ex)
                                                {
                                                    _logger.LogException(ex);
                                                }
                                                catch (Exception ex)
                                                {
                                                    _logger.LogException(ex);
                                                }
                                            }
                                        });
                                        break;
                                    default:
                                        STATE = NUM_STATES;
                                        break;
                                }
                                break;

                            case "rescuesheet":
                                // Unlike the other pages, this lookup runs on the calling thread.
                                // Only the final navigation is queued on the main thread.
                                string languageCode = null;
                                string vehicleInfo = null;
                                string fuelType = null;
                                string vehicleWeight = null;
                                // The cast requires the factory to return an
                                // ILocalQUALARADataAccess for LOCAL_DATABASE. An
                                // InvalidCastException would be caught by ProcessStartUpUri.
                                ILocalQUALARADataAccess localQUALARADataAccess = (ILocalQUALARADataAccess)new QUALARADataAccessFactory().Create(QUALARADataAccessType.LOCAL_DATABASE);
                                languageCode = _database.GetCompatibleLanguageAbbreviation(null);
                                string recIdStr = queryDictionary["id"]?.ToLower();
                                vehicleInfo = queryDictionary["regnr"];
                                fuelType = queryDictionary["fuel_type"];
                                vehicleWeight = queryDictionary["weight"];
                                // A missing or non-numeric id leaves recId at 0, and CheckRecID
                                // then receives 0.
                                uint.TryParse(recIdStr, out recId);
                                // The vehicle is reloaded unless the same record is already
                                // current and either no registration info is held or its number
                                // matches "regnr". When both the id and the registration number
                                // match, nothing changes and no navigation happens.
                                if (QUALARAVehicle.Instance == null || QUALARAVehicle.Instance?.VehicleModelYear == null
                                    || recId != QUALARAVehicle.Instance?.VehicleModelYear.ModelRecID || (QUALARAVehicle.Instance.VehicleRegInfo != null
                                    && vehicleInfo != QUALARAVehicle.Instance.VehicleRegInfo.RegNr))
                                {
                                    // The data access is opened on the app database path and
                                    // language before the record id is checked.
                                    localQUALARADataAccess.Initialise(_database.DBPath, languageCode, false);
                                    if (await localQUALARADataAccess.CheckRecID(recId))
                                    {
                                        Vehicle vehicle = await _database.GetQualaraVehicleInfo(recId, languageCode);
                                        if (vehicle != null)
                                        {
                                            // The license check runs before the singleton is
                                            // touched, so a blocked vehicle leaves the current
                                            // vehicle unchanged, and the user only sees an alert.
                                            if (isVehicleTypeUnavailableInLicense(vehicle.VehicleType))
                                            {
                                                _logger.LogError("Invalid license for vehicle");
                                                await new DialogService().DisplayAlert(ResourceMobile.MESSAGE_VRS_REQUEST_WARNING, ResourceMobile.VEHICLE_UNAVAILABLE_IN_CURRENT_LICENSE);
                                            }
                                            else
                                            {
                                                // The singleton is reset and then filled field by
                                                // field from the looked-up vehicle. Its registration
                                                // info comes from the regnr, fuel_type and weight
                                                // query values, any of which may be null.
                                                QUALARAVehicle.Instance.ResetQUALARAVehicle();

                                                QUALARAVehicle.Instance.VehicleRegion = vehicle.VehicleRegion;
                                                QUALARAVehicle.Instance.VehicleType = vehicle.VehicleType;
                                                QUALARAVehicle.Instance.VehicleMake = vehicle.VehicleMake;
                                                QUALARAVehicle.Instance.VehicleModel = vehicle.VehicleModel;
                                                QUALARAVehicle.Instance.VehicleModelInfo = vehicle.VehicleModelInfo;
                                                QUALARAVehicle.Instance.VehicleExtraModelInfo = vehicle.VehicleExtraModelInfo;
                                                QUALARAVehicle.Instance.VehicleBodyStyle = vehicle.VehicleBodyStyle;
                                                QUALARAVehicle.Instance.VehicleBodyStyleInfo = vehicle.VehicleBodyStyleInfo;
                                                QUALARAVehicle.Instance.VehicleRooftopType = vehicle.VehicleRooftopType;
                                                QUALARAVehicle.Instance.VehicleModelYear = vehicle.VehicleModelYear;
                                                QUALARAVehicle.Instance.VehicleGraphic = vehicle.VehicleGraphic;
                                                QUALARAVehicle.Instance.VehicleLanguageCode = languageCode;
                                                QUALARAVehicle.Instance.VehicleRegInfo = new VehicleRegistrationInfo(vehicleInfo, fuelType, vehicleWeight);

                                                MainThread.BeginInvokeOnMainThread(async () =>
                                                {
                                                    await _navigationService.NavigateTo<VehicleGraphicPage>(clearStack);
                                                });
                                            }
                                        }
                                        else
                                        {
                                            _logger.LogError("GetQualaraVehicleInfo returned null");
                                        }
                                    }
                                    else
                                    {
                                        _logger.LogError("CheckrecID is invalid");
                                    }
                                }
                                break;

                            case "dcresults":
                                // This navigation is awaited directly rather than queued, and it
                                // happens only when dispatch-centre results are enabled in
                                // settings.
                                if (_systemSettings.DcResultsEnabled)
                                {
                                    await _navigationService.NavigateTo<DispatchCenterResultsPage>(clearStack);
                                }
                                break;

                            case "updatemgmt":
                                // Update management opens for any product and needs no query
                                // values other than page and clear.
                                MainThread.BeginInvokeOnMainThread(async () =>
                                {
                                    await _navigationService.NavigateTo<UpdateManagementPage>(clearStack);
                                });
                                break;
                            default:
                                break;
                        }                            
                    break;
                }
            }
            while (++STATE <= NUM_STATES && error == (int)ESystemVariable.SYS_NO_ERROR);

            if (error != (int)ESystemVariable.SYS_NO_ERROR)
            {
                _logger.LogErrorCode("setNavigationByUri", error);
            }

            return error;
        }

        private bool doesLaunchOptionInfoExist()
        {
            // File.Exists returns false for an empty or invalid path instead of throwing, so a
            // failed path build reads as "no launch file".
            return File.Exists(launchOptionInfoFilePath());
        }

        private string launchOptionInfoFilePath()
        {
            try
            {
                // Path.Combine throws ArgumentNullException while TempPath is still null. Every
                // catch below logs the exception and ends with an empty path.
                return Path.Combine(QUALARAFunctions.TempPath, "launch_option_file.json");
            }
            catch (ArgumentNullException ex)
            {
                _logger.LogException(ex);

            }
            catch (ArgumentException ex)
            {
                _logger.LogException(ex);
            }
            catch (Exception ex)
            {
                _logger.LogException(ex);
                return string.Empty;
            }

            return string.Empty;
        }

        private void removeLaunchOptionInfoFile()
        {
            try
            {
                // The path is rebuilt and checked again here. Every exception is logged and
                // swallowed, so a file that cannot be deleted remains and is read again on the
                // next call.
                if(doesLaunchOptionInfoExist())
                { 
                    File.Delete(launchOptionInfoFilePath());
                    _logger.LogInformation("Launch info file removed successfully");
                }
            }
            catch (ArgumentNullException ex)
            {
                _logger.LogException(ex);
            }
            catch (ArgumentException ex)
            {
                _logger.LogException(ex);
            }
            catch (NotSupportedException ex)
            {
                _logger.LogException(ex);
            }
            catch (PathTooLongException ex)
            {
                _logger.LogException(ex);
            }
            catch (IOException ex)
            {
                _logger.LogException(ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                _logger.LogException(ex);
            }
            catch (Exception ex)
            {
                _logger.LogException(ex);
            }
        }

        private LaunchOptionInfo readLaunchOptionInfo()
        {
            // Returns null when the file is absent, when it cannot be read, or when the JSON
            // cannot be deserialized. Json.NET parse errors fall to the general catch.
            string serializedString = string.Empty;
            string filePath = launchOptionInfoFilePath();
            if (doesLaunchOptionInfoExist())
            {
                try
                {
                    using (TextReader reader = new StreamReader(filePath))
                    {
                        serializedString = reader.ReadToEnd();
                    }
                    // Json.NET returns null for empty text, and ProcessStartUpUri's
                    // null-conditional access turns that into a null StartUpUri.
                    return JsonConvert.DeserializeObject<LaunchOptionInfo>(serializedString);
                }
                catch (ArgumentNullException ex)
                {
                    _logger.LogException(ex);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    _logger.LogException(ex);
                }
                catch (ArgumentException ex)
                {
                    _logger.LogException(ex);
                }
                catch (ObjectDisposedException ex)
                {
                    _logger.LogException(ex);
                }
                catch (OutOfMemoryException ex)
                {
                    _logger.LogException(ex);
                }
                catch (IOException ex)
                {
                    _logger.LogException(ex);
                }
                catch (Exception ex)
                {
                    _logger.LogException(ex);
                }
            }

            return null;
        }
    } //class
} //namespace
