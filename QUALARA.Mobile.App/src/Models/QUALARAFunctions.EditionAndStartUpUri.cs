/*
 * Collects app-wide helpers: reading a vehicle's fuel types from the local database, working out
 * the subscription app mode and the footer texts for edition and database, mapping countries to
 * embedded flag images, and handling a start-up URI. ProcessStartUpUri takes its URI from a
 * launch-options JSON file in TempPath, or from a value already in
 * SystemSettings.Instance.StartUpUri, and clears both. It then dispatches on the URI's path or
 * host to the activation or navigation helpers. GetAppMode and CreateQualaraEditionText share the
 * lazily created _activation object and load its subscription info synchronously on first use.
 * processActivationByUri reads _activation without creating it, so it relies on an earlier call
 * that did. Failures travel as integer codes compared with UIConstants.ALL_OK and are written
 * through LogErrorCode.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using QUALARA.Fennozo.Globals;
using QUALARA.Mobile.App.Data;
using Microsoft.Extensions.Configuration;
using QUALARA.Mobile.Dependency;
using QUALARA.Mobile.App.Data.Interfaces;
using QUALARA.Mobile.App.Data.Enums;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Essentials.Interfaces;
using QUALARA.Fennozo.Subscription;
using Xamarin.Forms;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using QUALARA.Fennozo.Subscription.Enums;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using Xamarin.Essentials;
using Device = Xamarin.Forms.Device;
using Polly;

#endregion Using

namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// Provides a set of QUALARA functions.
    /// </summary>
    public static partial class QUALARAFunctions
    {
        private  static IQualaraLogManager _logManager = null;
        private  static IQualaraLogger _logger = null;
        private  static IAppCenterAnalytics _appCenterAnalytics = Bootstrap.GetLocator().GetInstance<IAppCenterAnalytics>();
        private  static IProxyInfoProvider _proxyInfoProvider = null;
        /// <summary>
        /// An AutoResetEvent that starts unsignalled. Each Set releases one waiting thread and then
        /// resets itself, so every waiter blocks until its own signal.
        /// </summary>
        public static readonly System.Threading.EventWaitHandle WebViewFinishedLoading = new System.Threading.AutoResetEvent(false);

        private static bool IsConfigurationSyncedWithAzure = false;

        /// <summary>
        /// Shared activation object, created on demand with the XML store type by GetAppMode and
        /// CreateQualaraEditionText and then reused by the other methods here.
        /// </summary>
        private static Activation _activation = null;

        /// <summary>
        /// The boolean value to check if the MDMAutoRecative is enabled
        /// </summary>
        /// <value>The MDMAutoReactiveAfterUnsubscribe</value>
        public static bool MDMAutoReactiveAfterUnsubscribe { get; set; } = true;

        /// <summary>
        /// The boolean to shanck if the Application is Initialized
        /// </summary>
        /// <value>The AppInitialized</value>
        public static bool AppInitialized { get; set; } = false;

        /// <summary>
        /// Gets or sets a value indicating whether the mobile app is in the foreground.
        /// </summary>
        /// <value><c>true</c> if is application on foreground; otherwise, <c>false</c>.</value>
        public static bool IsAppOnForeground { get; set; } = true;

        /// <summary>
        /// Gets a model specific qualara fuel types from the QUALARA DB based on a qualaraVehicle.VehicleModel.ModelID argument. A string with '+'
        /// separators is returned for multiple fuel types. If the operation fails then an empty string is returned.
        /// </summary>
        /// <param name="qualaraVehicle">The QUALARA vehicle argument.</param>
        /// <returns>Task string.</returns>
        public static async Task<(string fuelTypes, string translatedFuelTypes)> GetModelSpecificQualaraFuelTypes(QUALARAVehicle qualaraVehicle)
        {
            // These empty defaults are returned only when an exception is caught; the normal paths
            // return from inside the try block.
            string fuelTypesString = string.Empty;
            string translatedFuelTypesString = string.Empty;

            try
            {
                QUALARADataAccessFactory dataAccessFactory = new QUALARADataAccessFactory();
                ILocalQUALARADataAccess qualaraDB = dataAccessFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                // The database must be initialised at DBPath before any of the fuel-type queries
                // below can run.
                qualaraDB.Initialise(DBPath, Utils.GetCompatibleLanguageAbbreviation(), false);

                // first check if there are modelspecific fueltypes 
                ResultSet<FuelType> fuelTypes;
                // A ModelInfoName of exactly "?" selects a lookup by model ID, region and graphic
                // file number, which can yield several fuel types. Any other value goes to the
                // single fuel-type lookup by the model-year record ID further down.
                if (qualaraVehicle.VehicleModelInfo.ModelInfoName == "?")
                {
                    fuelTypes = await qualaraDB.GetModelSpecificTranslatedQualaraFuelTypes(
                        qualaraVehicle.VehicleModel.ModelID, (uint)qualaraVehicle.VehicleRegion,
                        qualaraVehicle.VehicleGraphic.VehicleGraphicVehicleFileNr);

                    // The translated query is tried first, and a null or empty result falls back
                    // to the untranslated query for the same keys.
                    if (fuelTypes == null || !fuelTypes.Any())
                    {
                        fuelTypes = await qualaraDB.GetModelSpecificQualaraFuelTypes(
                            qualaraVehicle.VehicleModel.ModelID, (uint)qualaraVehicle.VehicleRegion,
                            qualaraVehicle.VehicleGraphic.VehicleGraphicVehicleFileNr);
                    }

                    // Names are joined with '+'. For example, two fuel types "Petrol" and "LPG",
                    // where only the first has the translation "Benzin", give ("Petrol+LPG",
                    // "Benzin+LPG"). A null entry adds an empty segment, so "Petrol" plus a null
                    // gives "Petrol+".
                    return fuelTypes != null && fuelTypes.Any()
                        ? (string.Join("+", fuelTypes.Select(ft => ft?.FuelName ?? string.Empty)),
                            string.Join("+", fuelTypes.Select(ft => ft?.TranslatedFuelName ?? ft?.FuelName ?? string.Empty)))
                        : (string.Empty, string.Empty);
                }

                // Single fuel-type path keyed by ModelRecID, using the same translated-first,
                // untranslated-second fallback as the multi-type path.
                FuelType fuelType = await qualaraDB.GetModelSpecificTranslatedQualaraFuelType(qualaraVehicle.VehicleModelYear.ModelRecID);
                if (fuelType == null)
                {
                    fuelType = await qualaraDB.GetModelSpecificQualaraFuelType(qualaraVehicle.VehicleModelYear.ModelRecID);
                }

                // The translated name falls back to FuelName and then to an empty string, so the
                // second value is never null.
                return fuelType == null ? (string.Empty, string.Empty) : (fuelType?.FuelName ?? string.Empty, fuelType?.TranslatedFuelName ?? fuelType?.FuelName ?? string.Empty);
            }
            catch (Exception exception)
            {
                // Any exception is logged and swallowed, and the caller gets the empty pair. This
                // includes a null qualaraDB when the factory result is not an
                // ILocalQUALARADataAccess.
                LogException(exception);
            }

            return (fuelTypesString, translatedFuelTypesString);
        }

        /// <summary>
        /// Sets the database version to latest valid version.
        /// </summary>
        /// <returns>Task<System.String>.</returns>
        public static async Task<string> SetLatestValidDbVersionAsync()
        {
            // get DB version
            await SetDatabaseVersion();

            // check if DB is intact
            DBVersion = await new DatabaseIntegrity().GetLatestInstalledIntegerDatabaseVersion(DBVersion);

            // DBVersion is shared static state, so the value set here is also what
            // CreateDatabaseDescriptionText shows.
            return DBVersion;
        }

        /// <summary>
        /// Returns the app mode from the shared activation and creates that object on first call.
        /// If loading the subscription info fails, APPMODE_QUALARA_UNKNOWN is returned. A later
        /// call tries the load again for as long as SubscriptionInfo is still null.
        /// </summary>
        public static QUALARA.Fennozo.Subscription.Enums.AppMode GetAppMode()
        {
            if (_activation == null)
            {
                _activation = InitialiseActivationObject(ActivationInformationStoreType.XML);
            }

            if (_activation.SubscriptionInfo == null)
            {
                _qualaraLogger.Info("GetAppMode :: Loading subscription info");
                // Blocks the caller until the load finishes. Running the async call through
                // Task.Run keeps its continuations off the caller's synchronisation context, so a
                // blocking call from the UI thread does not wait on itself.
                var retVal = Task.Run(async () => await _activation.LoadSubscriptionInfo()).GetAwaiter().GetResult();
                if (retVal != UIConstants.ALL_OK)
                {
                    _qualaraLogger.Error($"{nameof(GetAppMode)}: {nameof(_activation.LoadSubscriptionInfo)} returned errorcode: {retVal}. AppMode Unknown");
                    return QUALARA.Fennozo.Subscription.Enums.AppMode.APPMODE_QUALARA_UNKNOWN;
                }
            }
            return _activation.SubscriptionInfo.AppMode;
        }

        /// <summary>
        /// Enables the worst case setting for the editions that require it.
        /// </summary>
        public static void SetQualaraEditionSpecificSettings()
        {
            // Subscriptions whose product is one of these four values get WorstCase switched on;
            // every other product gets it switched off.
            List<QUALARAProduct> worstCaseProducts = new List<QUALARAProduct> { (QUALARAProduct)22, (QUALARAProduct)34, (QUALARAProduct)21, (QUALARAProduct)23 };

            // The edition check reads QualaraActivation, not _activation. WorstCase is set explicitly
            // in both branches, so a change of edition also clears it.
            if (worstCaseProducts.Any(product => QualaraActivation.SubscriptionInfo.Product == product))
            {
                SystemSettings.Instance.WorstCase = true;
                return;
            }

            SystemSettings.Instance.WorstCase = false;
        }

        /// <summary>
        /// Returns true if the vehicle type is not available in the lite license and the subscription is a lite edition.
        /// </summary>
        /// <param name="vehicleType">The vehicle type.</param>
        /// <returns><c>true</c> if the vehicle type is locked, <c>false</c> otherwise.</returns>
        internal static bool IsVehicleTypeLockedInLiteEdition(in VehicleType vehicleType)
        {
            // Vehicle types that are available in the lite license are never locked, whatever the
            // edition.
            if (QUALARA.Fennozo.Globals.Vehicle.IsVehicleTypeAvailableInLiteLicense(vehicleType))
            {
                return false;
            }

            // A null QualaraActivation or SubscriptionInfo makes the comparison false, so the type
            // is reported as unlocked.
            return QualaraActivation?.SubscriptionInfo?.InLiteEdition() == true;
        }

        /// <summary>
        /// Gets a country flag image source.
        /// </summary>
        /// <param name="qualaraCountry">The country whose flag is to be retrieved.</param>
        /// <returns>Xamarin.Forms.ImageSource.</returns>
        public static ImageSource GetCountryFlagImageSource(QUALARACountry qualaraCountry)
        {
            // Flags are embedded resources of this assembly, addressed by their resource name in
            // the form namespace.folder.file.
            Assembly assembly = typeof(QUALARAFunctions).GetTypeInfo().Assembly;
            ImageSource imageSource = null;

            // return the flag for the country
            switch (qualaraCountry)
            {
                case QUALARACountry.CNTR_NLD:
                    imageSource = ImageSource.FromResource("QUALARA.Mobile.App.Images.NetherlandsFlag.png", assembly);
                    break;
                case QUALARACountry.CNTR_GER:
                    imageSource = ImageSource.FromResource("QUALARA.Mobile.App.Images.GermanyFlag.png", assembly);
                    break;
                case QUALARACountry.CNTR_USA:
                    imageSource = ImageSource.FromResource("QUALARA.Mobile.App.Images.UnitedStatesFlag.png", assembly);
                    break;
                case QUALARACountry.CNTR_CAN:
                    imageSource = ImageSource.FromResource("QUALARA.Mobile.App.Images.CanadaFlag.png", assembly);
                    break;
                case QUALARACountry.CNTR_UK:
                    imageSource = ImageSource.FromResource("QUALARA.Mobile.App.Images.UnitedKingdomFlag.png", assembly);
                    break;
                case QUALARACountry.CNTR_LIE:
                    imageSource = ImageSource.FromResource("QUALARA.Mobile.App.Images.LiechtensteinFlag.png", assembly);
                    break;
                case QUALARACountry.CNTR_CHE:
                    imageSource = ImageSource.FromResource("QUALARA.Mobile.App.Images.SwitzerlandFlag.png", assembly);
                    break;
                case QUALARACountry.CNTR_NOR:
                    imageSource = ImageSource.FromResource("QUALARA.Mobile.App.Images.NorwayFlag.png", assembly);
                    break;
                case QUALARACountry.CNTR_DEN:
                    imageSource = ImageSource.FromResource("QUALARA.Mobile.App.Images.DenmarkFlag.png", assembly);
                    break;
                case QUALARACountry.CNTR_SWE:
                    imageSource = ImageSource.FromResource("QUALARA.Mobile.App.Images.SwedenFlag.png", assembly);
                    break;
                case QUALARACountry.CNTR_FIN:
                    imageSource = ImageSource.FromResource("QUALARA.Mobile.App.Images.FinlandFlag.png", assembly);
                    break;
                case QUALARACountry.CNTR_AUT:
                    imageSource = ImageSource.FromResource("QUALARA.Mobile.App.Images.AustriaFlag.png", assembly);
                    break;
                case QUALARACountry.CNTR_FRO:
                    imageSource = ImageSource.FromResource("QUALARA.Mobile.App.Images.FaroeIslandsFlag.png", assembly);
                    break;
            }

            // Countries without a case return null, so callers must handle a missing image.
            return imageSource;
        }

        /// <summary>
        /// This handles the process called through startup Uri. This is a mechanism to navigate between section of the app and to handle
        /// activation and subscription proccess.
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> ProcessStartUpUri()
        {
            // Returns true when the URI was handed to the activation or navigation helpers, even
            // if that helper then failed. It returns false when there was no URI, when it was
            // unusable, or when its target needs no action.
            Uri startUpUri = null;
            string host = string.Empty;
            bool navigatedAway = false;
            int error = UIConstants.ALL_OK;

            //finite state machine will attempt to resolve the error in this iteration
            for (int STATE = 1, NUM_STATES = 2; STATE <= NUM_STATES && error == UIConstants.ALL_OK; STATE++)
            {
                // States run in order 1 then 2, and the loop stops as soon as error is not ALL_OK.
                // Setting STATE to NUM_STATES ends the loop because the increment then moves it
                // past NUM_STATES; continue also runs that increment.
                switch (STATE)
                {
                    #region
                    // GET startupuri
                    // check if launch options file exists - record the startupuri from the launchoptions
                    case 1:

                        // A launch-options file takes priority and overwrites any StartUpUri
                        // already set. The file is deleted so the same launch is handled only
                        // once. If reading fails, StartUpUri becomes null and the check below ends
                        // processing.
                        if (doesLaunchOptionInfoExist())
                        {
                            _qualaraLogger.Info("LaunchOptionFile found");
                            LaunchOptionInfo launchOptionInfo = readLaunchOptionInfo();
                            SystemSettings.Instance.StartUpUri = launchOptionInfo?.LaunchOptionUrl;
                            removeLaunchOptionInfoFile();
                        }

                        if (string.IsNullOrWhiteSpace(SystemSettings.Instance.StartUpUri))
                        {
                            STATE = NUM_STATES;
                            continue;
                        }
                        _qualaraLogger.Info("ProcessStartUpUri called using uri: " + SystemSettings.Instance.StartUpUri);

                        // A value that is not a valid absolute URI leaves startUpUri null, which
                        // state 2 treats as no URI; the stored value is cleared either way.
                        Uri.TryCreate(SystemSettings.Instance.StartUpUri, UriKind.Absolute, out startUpUri);

                        // Clearing the stored value stops a later call from processing the same
                        // URI again.
                        SystemSettings.Instance.StartUpUri = string.Empty;
                        break;

                    // CHECK startupuri
                    // check if startupuri is to a valid host
                    case 2:

                        // A missing or unparsable URI ends processing with error still ALL_OK.
                        if (startUpUri == null)
                            STATE = NUM_STATES;
                        else
                        {
                            try
                            {
                                // A URI without a query string is ignored: host stays empty,
                                // nothing is dispatched and false is returned.
                                if (!string.IsNullOrWhiteSpace(startUpUri.Query))
                                {
                                    // The query is URL-decoded as a whole and then split into
                                    // key/value pairs. For example,
                                    // "?action=activate&license_code=ABCDEFGH" yields keys action
                                    // and license_code.
                                    NameValueCollection queryDictionary = System.Web.HttpUtility.ParseQueryString(System.Web.HttpUtility.UrlDecode(startUpUri.Query));

                                    // A path longer than five characters wins over the host. For
                                    // example, "/subscription" (13 characters) gives
                                    // "subscription", while a short path such as "/ab" falls back
                                    // to the lowercased host. Inner slashes are kept, so
                                    // "/x/startview" gives "x/startview", which matches no case.
                                    if (!string.IsNullOrWhiteSpace(startUpUri.AbsolutePath) && startUpUri.AbsolutePath.Length > 5)
                                    {
                                        host = startUpUri.AbsolutePath.TrimStart('/').ToLower();
                                    }
                                    else if (!string.IsNullOrWhiteSpace(startUpUri.Host))
                                    {
                                        host = startUpUri.Host.ToLower();
                                    }

                                    switch (host)
                                    {
                                        // These targets are recognised but need no work here, and
                                        // they leave navigatedAway false.
                                        case "vehicle_list":
                                        case "update":
                                            break;

                                        case "subscription":
                                            // navigatedAway is set before the helper runs, so it
                                            // stays true even when the helper returns an error
                                            // code.
                                            navigatedAway = true;
                                            error = await processActivationByUri(queryDictionary);
                                            break;
                                        case "startview":
                                        case "app.rescue-vehicles.example":
                                            navigatedAway = true;
                                            error = await setNavigationByUri(queryDictionary);
                                            break;

                                        // Any unrecognised target ends processing without an error
                                        // code.
                                        default:
                                            STATE = NUM_STATES;
                                            break;
                                    }
                                }
                            }
                            catch (Exception exception)
                            {
                                // Exceptions from parsing or from the helpers are logged here, and
                                // error keeps whatever value it already had, so no error code is
                                // logged for them.
                                STATE = NUM_STATES;
                                LogException(exception);
                            }
                        }
                        break;
                    #endregion
                }
            } //END FSM

            // Only non-OK codes returned by the activation or navigation helpers reach this log.
            if (error != UIConstants.ALL_OK)
            {
                LogErrorCode(nameof(ProcessStartUpUri), error);
            }

            return navigatedAway;
        }

        /// <summary>
        /// Processes the activation/subscription based on the URI.
        /// </summary>
        /// <param name="queryDictionary">The query from the URI as key value pair.</param>
        /// <returns>Task<System.Int32>.</returns>
        private static async Task<int> processActivationByUri(NameValueCollection queryDictionary)
        {
            // Runs three states in order: read the query, check the license code, act on the
            // requested action. A missing or badly sized code ends the run with ALL_OK and no
            // action taken.
            string licenseCode = string.Empty;
            string orgName = string.Empty;
            string action = string.Empty;
            string key = string.Empty;
            int error = UIConstants.ALL_OK;

            //finite state machine will attempt to resolve the error in this iteration
            for (int STATE = 1, NUM_STATES = 3; STATE <= NUM_STATES && error == UIConstants.ALL_OK; STATE++)
            {
                switch (STATE)
                {
                    #region
                    // GET requestor
                    case 1:

                        if (queryDictionary.Count > 0)
                        {
                            // The NameValueCollection indexer returns null for absent keys, so
                            // action, licenseCode and orgName may each be null.
                            action = queryDictionary["action"];
                            licenseCode = queryDictionary["license_code"];
                            orgName = queryDictionary["organisation"];

                            // A value other than true or false (in any casing) makes
                            // Convert.ToBoolean throw a FormatException. It is not caught here and
                            // reaches the catch in ProcessStartUpUri.
                            if (!string.IsNullOrWhiteSpace(queryDictionary["force"]))
                            {
                                bool force = Convert.ToBoolean(queryDictionary["force"]);
                            }
                        }

                        break;

                    // License code validation
                    case 2:

                        // Without a license code there is nothing to activate; the loop ends with
                        // ALL_OK.
                        if (string.IsNullOrWhiteSpace(licenseCode))
                        {
                            STATE = NUM_STATES;
                            continue;
                        }

                        // Only lengths 25 and 29, or exactly 8, are accepted. For 25 or 29 without
                        // an organisation, the value is treated as an ID and the license code is
                        // extracted from it; with an organisation, it is kept. An 8-character code
                        // is used unchanged, and any other length ends the run.
                        if (licenseCode.Length == 25 || licenseCode.Length == 29)
                        {

                            key = licenseCode;

                            if (string.IsNullOrWhiteSpace(orgName))
                            {
                                licenseCode = IdentificationCode.ExtractLicenseCodeFromID(key);
                            }
                            else if (licenseCode.Length == 25)
                            {
                                StringBuilder stringBuilder = new StringBuilder();
                                stringBuilder.Append(licenseCode.Substring(0, 5));
                                stringBuilder.Append(licenseCode.Substring(5, 5));
                                stringBuilder.Append(licenseCode.Substring(10, 5));
                                stringBuilder.Append(licenseCode.Substring(15, 5));
                                stringBuilder.Append(licenseCode.Substring(20, 5));

                                licenseCode = stringBuilder.ToString();
                            }
                        }
                        else if (licenseCode.Length != 8)
                        {
                            STATE = NUM_STATES;
                            continue;
                        }

                        break;

                    // Process activation/ subscription
                    case 3:

                        // check action and decide what to do accordingly.
                        switch (action)
                        {
                            case "activate":
                                // Activation needs a code that _activation accepts, loaded
                                // subscription info that is not SubscribedExpired, internet that
                                // is not UNAVAILABLE, and a reachable subscription service. The
                                // checks short-circuit, so the network probe runs only when the
                                // earlier checks pass.
                                if (_activation.ValidLicenseCode(licenseCode) &&
                                    _activation.SubscriptionInfo != null &&
                                    _activation.SubscriptionInfo.AppMode != QUALARA.Fennozo.Subscription.Enums.AppMode.SubscribedExpired &&
                                    InternetAvailable != InternetAvailability.UNAVAILABLE &&
                                    await QualaraActivation.IsSubscriptionServiceReachable())
                                {
                                    // The online result becomes the error code; a non-OK value
                                    // ends the loop and is logged below.
                                    error = await ActivateOnline(licenseCode);
                                }

                                break;
                            case "renew":

                                // Renew and reset apply only to an expired subscription, the
                                // opposite of activate. A null or unrecognised action matches no
                                // case and does nothing.
                                if (_activation.SubscriptionInfo != null &&
                                    _activation.SubscriptionInfo.AppMode == QUALARA.Fennozo.Subscription.Enums.AppMode.SubscribedExpired &&
                                    InternetAvailable != InternetAvailability.UNAVAILABLE &&
                                    await QualaraActivation.IsSubscriptionServiceReachable())
                                {
                                    error = await RenewOnline();
                                }
                                break;
                            case "reset":

                                if (_activation.SubscriptionInfo != null &&
                                    _activation.SubscriptionInfo.AppMode == QUALARA.Fennozo.Subscription.Enums.AppMode.SubscribedExpired &&
                                    InternetAvailable != InternetAvailability.UNAVAILABLE &&
                                    await QualaraActivation.IsSubscriptionServiceReachable())
                                {
                                    error = await ResetOnline();
                                }

                                break;
                        }

                        break;
                    #endregion
                }
            } //END FSM

            if (error != UIConstants.ALL_OK)
            {
                LogErrorCode(nameof(processActivationByUri), error);
            }

            // ALL_OK is returned when no action was taken as well as when the action succeeded.
            return error;
        }

        /// <summary>
        /// Creates a QUALARA edition text to fit the footer. If the page is smaller then 500 DP then only the <code>QUALARAEdition</code> is shown. If you need to get
        /// the QUALARA edition based on a QUALARA product then used the method <code>GetQualaraEditionBasedOnProduct</code>.
        /// </summary>
        /// <returns>System.String.</returns>
        internal static string CreateQualaraEditionText(bool footerStatusIncluded = false)
        {
            // Uses the same lazy creation and subscription load as GetAppMode, but a failed load
            // is only logged and the text is still built.
            if (_activation == null)
            {
                _activation = InitialiseActivationObject(ActivationInformationStoreType.XML);
            }

            if (_activation.SubscriptionInfo == null)
            {
                _qualaraLogger.Info($"{nameof(CreateQualaraEditionText)} :: Loading subscription info");
                var retVal = Task.Run(async () => await _activation.LoadSubscriptionInfo()).GetAwaiter().GetResult();
                if (retVal != UIConstants.ALL_OK)
                {
                    _qualaraLogger.Error($"{nameof(CreateQualaraEditionText)}: {nameof(_activation.LoadSubscriptionInfo)} returned errorcode: {retVal}.");
                }
            }
            _qualaraLogger.Info($"PageWidth: {PageWidth}");

            string qualaraEdition = string.Empty;
            // Including the footer status raises the width threshold from 500 to 600.
            double condition = footerStatusIncluded ? 100d : 0;

            Product product = new Product();

            // For example, a PageWidth of 550 gives the full product name with "(v...)" when
            // footerStatusIncluded is false. With it true, 550 does not exceed 600, so the
            // abbreviation form "ABBR v..." is used instead.
            if (PageWidth > 500d + condition)
            {
                // SingleOrDefault throws if more than one product shares the ID. No match, or null
                // SubscriptionInfo, yields a null name, which concatenates as empty and leaves "
                // (v" plus the version.
                qualaraEdition = product.GetProductList().Where(p => p.PRODUCTID == _activation.SubscriptionInfo?.Product).SingleOrDefault()?.PRODUCTNAME + " (v" + SoftwareVersion + ")";
            }
            else
            {
                qualaraEdition = product.GetProductList().Where(p => p.PRODUCTID == _activation.SubscriptionInfo?.Product).SingleOrDefault()?.PRODUCTABBR + " v" + SoftwareVersion;
            }

            return qualaraEdition;
        }

        /// <summary>
        /// Creates a database description text depending on the width of the page.
        /// </summary>
        /// <returns>System.String.</returns>
        internal static string CreateDatabaseDescriptionText(bool footerStatusIncluded = false)
        {
            // GetAppMode may create the activation and load subscription info as a side effect.
            QUALARA.Fennozo.Subscription.Enums.AppMode appMode = GetAppMode();

            string dbDescriptionText = string.Empty;
            double condition = footerStatusIncluded ? 100d : 0;

            // create the database version description
            if (appMode == QUALARA.Fennozo.Subscription.Enums.AppMode.APPMODE_QUALARA_DEMO)
            {
                // Demo mode adds the demo label after DBVersion. On narrow pages this gives "DB: "
                // + version + "-" + demo label + "-" + abbreviated region, and on wide pages a
                // localised region with the version in brackets.
                if (PageWidth > 500d + condition)
                {
                    dbDescriptionText = ResourceMobile.CRSDATABASE_LABEL + " " + DatabaseRegion.localisedDBRegion(SystemSettings.Instance.QUALARA_Region) + " (" + DBVersion + "-" + ResourceMobile.DEMO_CAMEL_CASE + ")";
                }
                else
                {
                    dbDescriptionText = "DB: " + DBVersion + "-" + ResourceMobile.DEMO_CAMEL_CASE + "-" + DatabaseRegion.abbreviatedDBRegion(SystemSettings.Instance.QUALARA_Region);
                }
            }
            else
            {
                if (PageWidth > 500d + condition)
                {
                    dbDescriptionText = ResourceMobile.CRSDATABASE_LABEL + " " + DatabaseRegion.localisedDBRegion(SystemSettings.Instance.QUALARA_Region) + " (" + DBVersion + ")";
                }
                else
                {
                    dbDescriptionText = "DB: " + DBVersion + "-" + DatabaseRegion.abbreviatedDBRegion(SystemSettings.Instance.QUALARA_Region);
                }
            }

            return dbDescriptionText;
        }

        /// <summary>
        /// Returns true if the launch options file exists.
        /// </summary>
        /// <returns>bool.</returns>
        private static bool doesLaunchOptionInfoExist()
        {
            return File.Exists(launchOptionInfoFilePath());
        }

        /// <summary>
        /// Returns the path for the launch options file.
        /// </summary>
        /// <returns>System.String.</returns>
        private static string launchOptionInfoFilePath()
        {
            try
            {
                // Path.Combine throws ArgumentNullException when TempPath is null. The empty
                // string returned then makes File.Exists report false, so no launch file is ever
                // found.
                return Path.Combine(TempPath, "launch_option_file.json");
            }
            catch (ArgumentNullException ange)
            {
                LogException(ange);
            }
            catch (ArgumentException ae)
            {
                LogException(ae);
            }
            catch (Exception exception)
            {
                LogException(exception);
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the launch options file.
        /// </summary>
        /// <returns>LaunchOptionInfo.</returns>
        private static LaunchOptionInfo readLaunchOptionInfo()
        {
            string fileContents = string.Empty;
            string filepath = launchOptionInfoFilePath();

            // Existence is checked again because the file may have disappeared since the caller's
            // check.
            if (doesLaunchOptionInfoExist())
            {
                try
                {
                    using (TextReader reader = new StreamReader(filepath))
                    {
                        fileContents = reader.ReadToEnd();
                    }

                    // Any read or parse failure is logged and null is returned, which
                    // ProcessStartUpUri turns into an empty StartUpUri.
                    return JsonConvert.DeserializeObject<LaunchOptionInfo>(fileContents);
                }
                catch (ArgumentNullException ange)
                {
                    LogException(ange);
                }
                catch (ArgumentOutOfRangeException aoore)
                {
                    LogException(aoore);
                }
                catch (ArgumentException ae)
                {
                    LogException(ae);
                }
                catch (ObjectDisposedException ode)
                {
                    LogException(ode);
                }
                catch (OutOfMemoryException oome)
                {
                    LogException(oome);
                }
                catch (IOException ioe)
                {
                    LogException(ioe);
                }
                catch (Exception exception)
                {
                    LogException(exception);
                }
            }

            return null;
        }

        /// <summary>
        /// Removes the launch option file.
        /// </summary>
        private static void removeLaunchOptionInfoFile()
        {
            try
            {
                // Delete failures are logged and swallowed. The file then remains and is read
                // again on the next ProcessStartUpUri call.
                if (doesLaunchOptionInfoExist())
                {
                    System.IO.File.Delete(launchOptionInfoFilePath());
                    _qualaraLogger.Info("Launch info file removed successfully");
                }
            }
            catch (ArgumentNullException ange)
            {
                LogException(ange);
            }
            catch (ArgumentException ae)
            {
                LogException(ae);
            }
            catch (NotSupportedException nse)
            {
                LogException(nse);
            }
            catch (PathTooLongException ptle)
            {
                LogException(ptle);
            }
            catch (IOException ioe)
            {
                LogException(ioe);
            }
            catch (UnauthorizedAccessException uae)
            {
                LogException(uae);
            }
            catch (Exception exception)
            {
                LogException(exception);
            }
        }

        public static async Task DisplayAndLogErrorCode(int error)
        {
            // SHOW_ERROR_MESSAGE receives a newline as argument 0 and the error code as argument
            // 1. The log entry is written only after the alert is dismissed. Unlike
            // InvokeDisplayAlertAsync, this does not switch to the main thread itself.
            await Application.Current.MainPage.DisplayAlert(ResourceMobile.QUALARA_CAMELCASE, string.Format(ResourceMobile.SHOW_ERROR_MESSAGE, Environment.NewLine, error), ResourceMobile.OK);
            _qualaraLogger.Error("The app has generated an error: {0}", error);
        }

        public static void LogErrorCode(string method, int error)
        {
            // Records the calling method's name together with the numeric error code.
            _qualaraLogger.Error("The app method {0} generated an error: {1}", method, error);
        }

        /// <summary>
        /// Checks if the minimum supporting database is compatible with the software.
        /// </summary>
        /// <param name="databaseVersion">The database version.</param>
        /// <returns><c>true</c> if the app is compatible with the database, <c>false</c> otherwise.</returns>
        private static bool isReleaseVersionCompatible(string databaseVersion)
        {
            // new Version throws for strings that are not in major.minor[.build[.revision]] form.
            // Versions compare component by component, so "5.10" counts as newer than "5.9".
            Version checkingVersion = new Version(databaseVersion);
            return checkingVersion >= QUALARAConstants.MINIMUM_DATABASE_VERSION;
        }

        public static async Task<bool> InvokeDisplayAlertAsync(string title, string message, string conformationText, string cancellationText)
        {
            // Marshals the alert onto the main thread and returns true for the confirmation
            // button, false for the cancellation button.
            return await Device.InvokeOnMainThreadAsync<bool>(async () =>
            {
                return await Application.Current.MainPage.DisplayAlert(title, message, conformationText, cancellationText);
            });
        }

        public static bool IsAndroidTenOrGreater()
        {
            // True only on Android with a major OS version of 10 or higher; every other platform
            // gives false.
            return Device.RuntimePlatform == Device.Android && DeviceInfo.Version.Major >= 10;
        }

        public static bool ShouldCheckOverlayPermissions(bool autoStartEnabled)
        {
            // Both conditions must hold: auto-start enabled and Android 10 or later.
            return autoStartEnabled && IsAndroidTenOrGreater();
        }
    }
}
