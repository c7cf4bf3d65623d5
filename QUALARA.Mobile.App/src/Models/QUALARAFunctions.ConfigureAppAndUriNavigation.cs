/*
 * Two static helpers of the partial QUALARAFunctions class. ConfigureApp refreshes the app's
 * pre-configuration for an activated online site licence. It first discards an embedded config
 * file whose licence does not match. It then asks a remote config service for a newer version,
 * writes any update to config.json under RootPath and applies it, and falls back to a valid local
 * file when the stored version is still 0.0. setNavigationByUri turns a deep-link query collection
 * into navigation to one page. It stores what it parses in the shared registrationInfoMessage
 * field or the QUALARAVehicle.Instance singleton before the page handlers run.
 * SystemSettings.Instance.ConfigVersion is the state that links the reset, the remote request and
 * the local fallback.
 */
using QUALARA.Mobile.App.Data.Enums;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Threading.Tasks;
using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Mobile.App.Data;
using QUALARA.Mobile.App.Data.Interfaces;
using QUALARA.Mobile.App.Services;
using QUALARA.Mobile.App.Views;
using QUALARA.Mobile.App.Models.Configurations;
using com.fennozo.ConfigBusinessEntities;
using QUALARA.Fennozo.Subscription.Enums;

namespace QUALARA.Mobile.App.Models
{
    public static partial class QUALARAFunctions
    {
        /// <summary>
        /// Checks for and applies updated pre-configuration, but only for an activated online site
        /// licence; in every other case it returns 0 without doing anything. Returns 0 on success,
        /// or 10096 when an online pre-config was forced but no config service could be built. The
        /// exception path returns 10077 only when an online pre-config was forced.
        /// </summary>
        public static async Task<int> ConfigureApp(
            IProgress<ProgressStatus> progressStatus = null,
            bool forceOnlinePreConfig = false
        )
        {
            int result = 0;
            // The same config.json path is the target of the remote download and the source for
            // the local fallback below, so both steps read and write one file.
            string filePath = Path.Combine(RootPath, "config.json");
            QUALARAConfigFilter qualaraConfigFilter = null;

            // All four checks must hold or nothing is touched and 0 is returned. If
            // SubscriptionInfo is null, each null-conditional yields null, the enum comparisons
            // are false and IsNullOrWhiteSpace(null) is true, so the block is skipped.
            if (RequireActivation == false &&
                _activation.SubscriptionInfo?.AppMode == AppMode.APPMODE_QUALARA_FULL &&
                !string.IsNullOrWhiteSpace(_activation.SubscriptionInfo?.LicenseCode) &&
                 _activation.SubscriptionInfo?.LicenseType == LicenseType.SITE)
            {
                _qualaraLogger.Info("Activated site license. Check for updated configuration");
                // An embedded file whose licence does not match is deleted, and the version is
                // reset to 0.0 and saved. The filter below then sends 0.0 as the current version,
                // and the local fallback at the end becomes possible.
                if (EmbeddedConfigFileExist() && !EmbeddedConfigFileIsValid())
                {
                    _qualaraLogger.Info("License code in Config File does not match the activated license");
                    File.Delete(EmbeddedConfigFilePath);
                    SystemSettings.Instance.ConfigVersion = new Version("0.0");
                    SystemSettings.Instance.SaveSystemSettings();
                }
                // After the reset above, Version.ToString gives "0.0". Otherwise it gives whatever
                // version was last saved.
                var currentConfigVersion = SystemSettings.Instance.ConfigVersion.ToString();

                qualaraConfigFilter = new QUALARAConfigFilter()
                {
                    LicenceCode = _activation.SubscriptionInfo?.LicenseCode,
                    CurrentVersion = currentConfigVersion
                };

                // When the server is unreachable, the whole remote step is skipped, but the local
                // fallback further down still runs.
                if (await IsConfigServerReachable())
                {
                    if (EmbeddedConfigService.ResourceConfigAvailable("QUALARA.Mobile.App.Configurations.config.json") || qualaraConfigFilter != null)
                    {
                        _qualaraLogger.Info("Check embedded or remote configuration.");
                        progressStatus?.Report(new ProgressStatus(ResourceMobile.CHECK_FOR_UPDATED_CONFIG_FILE));

                        try
                        {
                            // The builder gets both the local path and the remote filter. A null
                            // result means no usable service, which is handled in the else branch.
                            var configService = new EmbeddedConfigServiceBuilder()
                                .SetLocalConfigFilePath(filePath)
                                .SetRemoteConfigFilter(qualaraConfigFilter)
                                .Build();

                            if (configService != null)
                            {
                                // The downloaded config is written to filePath before
                                // ApplyLocalPreconfig runs, so the applied content is also on disk
                                // for the fallback check on later calls.
                                if (configService.ShouldApplyRemoteConfig())
                                {
                                    progressStatus?.Report(new ProgressStatus(ResourceMobile.COPY_UPDATE_CONFIG_FILE));

                                    configService.WriteRemoteConfigToFile(filePath);
                                    ApplyLocalPreconfig(progressStatus, configService);
                                }
                                else
                                {
                                    progressStatus?.Report(new ProgressStatus(ResourceMobile.NO_NEWER_CONFIG_FILE_AVAILABLE));
                                }
                            }
                            else
                            {
                                // Only a forced online pre-config turns a missing service into a
                                // non-zero result (10096). Otherwise the user just sees that no
                                // pre-config was found.
                                if (forceOnlinePreConfig)
                                {
                                    result = 10096;
                                    progressStatus?.Report(new ProgressStatus($"{ResourceMobile.CONFIG_UPDATE_ERROR}: {result}{Environment.NewLine}{ResourceMobile.RESTART_QUALARA}", true));
                                }
                                else
                                {
                                    progressStatus?.Report(new ProgressStatus(ResourceMobile.MSG_NO_PRECONFIG_FOUND));
                                    _qualaraLogger.Info("Invalid ConfigService returned");
                                }
                            }

                            // This runs after both outcomes of the build, including a null
                            // service. It sits inside the try, so a failure here is also reported
                            // with code 10077.
                            await TrySyncWithAzure();
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            // Pre-config might be a mess. Need restart to have QUALARA to reload pre-config.
                            int code = 10077;
                            if (forceOnlinePreConfig)
                            {
                                result = code;
                            }
                            // The user is asked to restart because a partly applied pre-config is
                            // only reloaded on start. The result stays 0 unless an online
                            // pre-config was forced.
                            progressStatus?.Report(new ProgressStatus($"{ResourceMobile.CONFIG_UPDATE_ERROR}: {code}{Environment.NewLine}{ResourceMobile.RESTART_QUALARA}", true));
                        }
                    }
                    else
                    {
                        _qualaraLogger.Info("No embedded configuration.");
                    }
                }
                else
                {
                    // Reachability failure is shown to the user, but the method still returns 0.
                    progressStatus?.Report(new ProgressStatus($"{ResourceMobile.CONFIG_SERVER_NOT_REACHABLE}{Environment.NewLine}{ResourceMobile.CHECK_CONNECTION}", true));
                    _qualaraLogger.Info("Cannot check remote server. Not reachable.");
                }

                // Check if there is a local config file in expected location.
                if (SystemSettings.Instance.ConfigVersion == new Version("0.0") && ValidEmbeddedConfigFileAvailable())
                {
                    // just in case remote version fails to load for some reason, let's check locally if the file exists.
                    var configService = new EmbeddedConfigServiceBuilder()
                .SetLocalConfigFilePath(filePath)
                .Build();
                    if (configService != null)
                        ApplyLocalPreconfig(progressStatus, configService);
                }

                // for next check use the version that was applied
                qualaraConfigFilter = null;

            }

            // The result is 0 unless an online pre-config was forced and either the service build
            // returned null (10096) or an exception was caught (10077).
            return result;
        }

        /// <summary>
        /// Reads the query keys and navigates to the page named by "page". For vincode, numberplate
        /// and updatemgmt, the work is queued on the main thread, so the method returns before
        /// navigation finishes. errorCode is never changed from 0 in these branches. An uncaught
        /// exception, such as from the "clear" parse, leaves the method instead.
        /// </summary>
        public static async Task<int> setNavigationByUri(NameValueCollection queryDictionary)
        {
            int errorCode = 0;

            bool clearStack = true;
            string page = string.Empty;
            string regNr = string.Empty;
            string countryId = string.Empty;
            string vINcode = string.Empty;
            string usaState = string.Empty;
            string npColor = string.Empty;
            string vehicleTypeCode = string.Empty;
            QUALARAProduct product = QUALARAProduct.QUALARA_PRODUCTID_UKNOWN;

            // A two-step state loop: step 1 reads the common keys, and step 2 dispatches on the
            // page. For a non-empty collection, lcvid goes 1 → 2 → 3, so each step runs once and
            // the loop ends.
            int lcvid = 1;
            const int urlId = 1;
            const int urlPath = 2;
            do
            {
                switch (lcvid)
                {
                    case urlId:
                        // With an empty collection, lcvid is set to 2 and then incremented to 3,
                        // so the loop exits without dispatching any page.
                        if (queryDictionary.Count > 0)
                        {
                            // Lowercasing makes the page match case-insensitive, so "VinCode"
                            // selects "vincode". A missing key gives null, which reaches the
                            // default branch.
                            page = queryDictionary["page"]?.ToLower();
                            // A missing or blank "clear" means true. Otherwise Convert.ToBoolean
                            // accepts only "true" or "false" in any case, and other text throws
                            // FormatException, which this method does not catch.
                            clearStack = string.IsNullOrWhiteSpace(queryDictionary["clear"]) || Convert.ToBoolean(queryDictionary["clear"]);
                            // Without subscription info, product stays QUALARA_PRODUCTID_UKNOWN,
                            // so both product-gated pages below do nothing.
                            if (QualaraActivation.SubscriptionInfo != null)
                                product = QualaraActivation.SubscriptionInfo.Product;
                        }
                        else
                            lcvid = urlPath;
                        break;
                    case urlPath:

                        // Every case leaves lcvid at 2, and the increment below makes it 3, so
                        // this dispatch runs exactly once.
                        switch (page)
                        {
                            case "vincode":
                                {
                                    // Only these four products may open the VIN page. Any other
                                    // product falls to the else branch and nothing happens.
                                    if (product is QUALARAProduct.QUALARA_PRODUCTID_VIN or QUALARAProduct.QUALARA_PRODUCTID_VIN_LITE or QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS or QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS_LITE)
                                    {
                                        vINcode = queryDictionary["vin"];
                                        countryId = queryDictionary["country"];
                                        // The lambda runs later on the UI thread and reads the
                                        // captured locals vINcode, countryId and clearStack. They
                                        // are not reassigned after this point.
                                        Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                                        {
                                            await Utils.ActivatePage(typeof(VINCodeSelectionPage), clearStack);
                                            if (!string.IsNullOrWhiteSpace(vINcode) && !string.IsNullOrWhiteSpace(countryId))
                                            {
                                                // The page is opened even when the VIN or country is
                                                // missing or has the wrong length. Only an exact
                                                // 17-character VIN such as "ABCDEFGHJK1234567" with
                                                // country "31" goes on to build the message, with
                                                // regCountry cast from 31.
                                                if (vINcode.Length == 17)
                                                {
                                                    try
                                                    {
                                                        // The country id must be decimal integer text.
                                                        // Non-numeric text throws FormatException, and
                                                        // values outside Int32 throw OverflowException; both
                                                        // are caught below. The cast to QUALARACountry does not
                                                        // check that the number is a defined country.
                                                        int cid = Convert.ToInt32(countryId);
                                                        // The parsed values go into the shared
                                                        // registrationInfoMessage field before the by-URI
                                                        // handler is called.
                                                        registrationInfoMessage = new RegistrationInfoMessage
                                                        {
                                                            regNr = vINcode,
                                                            regCountry = (QUALARACountry)cid
                                                        };
                                                        // Waits half a second after the page was activated,
                                                        // then calls the handler.
                                                        await Utils.DelayTask(500);
                                                        // Skip OCR preview after deeplink
                                                        OnVinCodeByUri();
                                                    }
                                                    catch (FormatException ex) { LogException(ex); }
                                                    catch (OverflowException ex) { LogException(ex); }
                                                    catch (Exception ex) { LogException(ex); }
                                                }
                                            }
                                        });
                                    }
                                    else
                                    {
                                        // Setting lcvid to 2 lets the increment end the loop with
                                        // no navigation.
                                        lcvid = urlPath;
                                    }
                                }
                                break;
                            case "numberplate":
                                {
                                    // Only these five RDW products may open the licence-plate
                                    // page. Other products leave without navigating.
                                    if (product is QUALARAProduct.QUALARA_PRODUCTID_RDW or QUALARAProduct.QUALARA_PRODUCTID_RDW_LITE or QUALARAProduct.QUALARA_PRODUCTID_RDW_RSA or QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS or QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS_LITE)
                                    {
                                        regNr = queryDictionary["regnr"];
                                        countryId = queryDictionary["country"];
                                        usaState = queryDictionary["state"];
                                        // Colour and vehicle type are lowercased, so the string
                                        // matches below ignore the case of the query values.
                                        npColor = queryDictionary["color"]?.ToLower();
                                        vehicleTypeCode = queryDictionary["vehicle_type"]?.ToLower();
                                        Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                                        {
                                            // The page opens regardless of the query. The message
                                            // is built only when both regnr and country are
                                            // present.
                                            await Utils.ActivatePage(typeof(LicensePlateSelectionPage), clearStack);
                                            if (!string.IsNullOrWhiteSpace(regNr) && !string.IsNullOrWhiteSpace(countryId))
                                            {
                                                try
                                                {
                                                    // The same parse rules as the VIN path apply.
                                                    // Non-numeric or out-of-range country text throws
                                                    // and is caught and logged below, and no handler is
                                                    // called.
                                                    int cid = Convert.ToInt32(countryId);
                                                    registrationInfoMessage = new RegistrationInfoMessage
                                                    {
                                                        regNr = regNr,
                                                        regCountry = (QUALARACountry)cid
                                                    };
                                                    if (!string.IsNullOrWhiteSpace(usaState))
                                                    {
                                                        // Only two-letter states are kept and uppercased, so
                                                        // "ca" becomes "CA". Longer text such as "calif" is
                                                        // ignored.
                                                        if (usaState.Length == 2)
                                                            registrationInfoMessage.usaStateAbbr = usaState.ToUpper();
                                                    }
                                                    if (!string.IsNullOrWhiteSpace(npColor))
                                                    {
                                                        // Only white, blue and green are mapped. Any other
                                                        // colour keeps CheColorCode.UNKNOWN.
                                                        CheColorCode code = CheColorCode.UNKNOWN;
                                                        switch (npColor)
                                                        {
                                                            case "white":
                                                                code = CheColorCode.WHITE;
                                                                break;
                                                            case "blue":
                                                                code = CheColorCode.BLUE;
                                                                break;
                                                            case "green":
                                                                code = CheColorCode.GREEN;
                                                                break;
                                                            default:
                                                                break;
                                                        }
                                                        // The code is stored only when its underlying value
                                                        // is above zero.
                                                        if (code > 0)
                                                            registrationInfoMessage.cheColorCode = code;
                                                    }
                                                    if (!string.IsNullOrWhiteSpace(vehicleTypeCode))
                                                    {
                                                        FinlandVehicleTypeCode fvtc;
                                                        // Enum.TryParse without ignoreCase is
                                                        // case-sensitive, so lowercased text matches a
                                                        // member name only if that name is lower case.
                                                        // Numeric text such as "4" parses to that number
                                                        // whether or not a member has that value.
                                                        if (Enum.TryParse(vehicleTypeCode, out fvtc))
                                                        {
                                                            // A parsed number with no defined member, or the
                                                            // PASSENGER_CAR_MINIBUS_ESTATE member, is replaced
                                                            // by Unspecified.
                                                            if (!Enum.IsDefined(typeof(FinlandVehicleTypeCode), fvtc) ||
                                                                fvtc == FinlandVehicleTypeCode.PASSENGER_CAR_MINIBUS_ESTATE)
                                                            {
                                                                // Unspecified or Special FinlandVehicleTypeCode
                                                                fvtc = FinlandVehicleTypeCode.Unspecified;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // When parsing fails, known lowercase words are
                                                            // mapped by hand. For example, "tractor" becomes
                                                            // TractorOrMobileMachinery, and any other word
                                                            // becomes Unspecified.
                                                            switch (vehicleTypeCode)
                                                            {
                                                                case "moped":
                                                                    fvtc = FinlandVehicleTypeCode.Moped;
                                                                    break;
                                                                case "car":
                                                                    fvtc = FinlandVehicleTypeCode.Car;
                                                                    break;
                                                                case "motorcycle":
                                                                    fvtc = FinlandVehicleTypeCode.MotorCycle;
                                                                    break;
                                                                case "tractor":
                                                                    fvtc = FinlandVehicleTypeCode.TractorOrMobileMachinery;
                                                                    break;
                                                                case "allterrainvehicle":
                                                                    fvtc = FinlandVehicleTypeCode.AllTerrainVehicle;
                                                                    break;
                                                                case "transferpermitnumber":
                                                                    fvtc = FinlandVehicleTypeCode.TransferPermitNumber;
                                                                    break;
                                                                case "exportregistration":
                                                                    fvtc = FinlandVehicleTypeCode.ExportRegistration;
                                                                    break;
                                                                default:
                                                                    fvtc = FinlandVehicleTypeCode.Unspecified;
                                                                    break;
                                                            }
                                                        }
                                                        // Like the colour, the type is stored only when its
                                                        // underlying value is above zero.
                                                        if (fvtc > 0)
                                                            registrationInfoMessage.FinlandVehicleTypeCode = fvtc;
                                                    }
                                                    // As in the VIN path, the handler is called half a
                                                    // second after page activation.
                                                    await Utils.DelayTask(500);
                                                    OnLicensePlateByUri();
                                                }
                                                catch (FormatException ex) { LogException(ex); }
                                                catch (OverflowException ex) { LogException(ex); }
                                                catch (Exception ex) { LogException(ex); }
                                            }
                                        });
                                    }
                                    else
                                    {
                                        lcvid = urlPath;
                                    }
                                }
                                break;
                            case "rescuesheet":
                                {
                                    // The local database access is created for every rescuesheet
                                    // link but only initialised below, when the requested vehicle
                                    // differs from the current one.
                                    ILocalQUALARADataAccess dataAccess = new QUALARADataAccessFactory().Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;

                                    var lcc = Utils.GetCompatibleLanguageAbbreviation(null);
                                    var checkRecId = queryDictionary["id"];
                                    string checksum = checkRecId?.ToLower();
                                    regNr = queryDictionary["regnr"];
                                    string fuelType = queryDictionary["fuel_type"];
                                    string weight = queryDictionary["weight"];

                                    uint crid;
                                    // If parsing fails, crid is left at 0. For example, "12345"
                                    // gives 12345 and "abc" gives 0, which CheckRecID then judges.
                                    uint.TryParse(checksum, out crid);

                                    // If the current vehicle already has this model record ID, and
                                    // either has no registration info or has the same regnr,
                                    // nothing is reloaded or navigated.
                                    if (QUALARAVehicle.Instance != null && QUALARAVehicle.Instance.VehicleModelYear != null
                                        && crid == QUALARAVehicle.Instance.VehicleModelYear.ModelRecID
                                        && (QUALARAVehicle.Instance.VehicleRegInfo == null || (QUALARAVehicle.Instance.VehicleRegInfo != null && regNr == QUALARAVehicle.Instance.VehicleRegInfo.RegNr)))
                                    {
                                        // The same is already shown on the VehicleGraphicPage page, no need to do anything
                                    }
                                    else
                                    {
                                        // Initialise must come before CheckRecID and
                                        // GetQualaraVehicleInfo so they query the database at
                                        // DBPath in language lcc.
                                        dataAccess.Initialise(DBPath, lcc, false);
                                        if (await dataAccess.CheckRecID(crid))
                                        {
                                            var vehicle = await GetQualaraVehicleInfo(crid, lcc);

                                            // Trailers are rejected with a log entry and an alert,
                                            // and the current vehicle is left as it was.
                                            if (vehicle != null && vehicle.VehicleType.IsTrailer())
                                            {
                                                _qualaraLogger.Error("Invalid license for vehicle");
                                                await new DialogService().DisplayAlert(ResourceMobile.MESSAGE_VRS_REQUEST_WARNING, ResourceMobile.VEHICLE_UNAVAILABLE_IN_CURRENT_LICENSE);
                                            }
                                            else if (vehicle != null)
                                            {
                                                // The singleton is reset first, so no field from the
                                                // previous vehicle survives. Then each part of the
                                                // loaded vehicle is copied into it.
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
                                                QUALARAVehicle.Instance.VehicleLanguageCode = lcc;
                                                // Registration info is built from the query's regnr,
                                                // fuel_type and weight. Any of these may be null if
                                                // its key is missing.
                                                QUALARAVehicle.Instance.VehicleRegInfo = new VehicleRegistrationInfo(regNr, fuelType, weight);

                                                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                                                {
                                                    // This page is always pushed without clearing the
                                                    // stack, whatever the "clear" key says.
                                                    await Utils.ActivatePage(typeof(VehicleGraphicPage), false);
                                                });
                                            }
                                            else
                                                _qualaraLogger.Error("GetQualaraVehicleInfo returned null");
                                        }
                                        else
                                            _qualaraLogger.Error("CheckrecID is invalid");

                                    }
                                }
                                break;
                            case "dcresults":
                                {
                                    // This page opens only when DcResultsEnabled is set. Unlike
                                    // the other pages, activation is awaited here directly rather
                                    // than queued on the main thread.
                                    if (SystemSettings.Instance.DcResultsEnabled)
                                    {
                                        await Utils.ActivatePage(typeof(DispatchCenterResultsPage), clearStack);
                                    }
                                }
                                break;
                            case "updatemgmt":
                                {
                                    // This page has no product or settings check, so any link with
                                    // page=updatemgmt opens it.
                                    Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        await Utils.ActivatePage(typeof(UpdateManagementPage), clearStack);
                                    });
                                }
                                break;
                            // An unknown or missing page ends the loop with no navigation.
                            default:
                                lcvid = urlPath;
                                break;
                        }
                        break;
                }
                // This increment moves step 1 to step 2, and moves step 2, or a forced lcvid of 2,
                // to 3, which ends the loop.
                lcvid++;
            } while ((lcvid <= urlPath) && (errorCode == 0));

            if (errorCode != 0)
                LogErrorCode(nameof(setNavigationByUri), errorCode);

            // Whenever the method completes, this returns 0. Failures inside the branches are
            // reported only through the log and dialogs.
            return errorCode;
        }
  }
}
