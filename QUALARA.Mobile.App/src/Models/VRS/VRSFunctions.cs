/*
 * Turns reply data from registration and QUALARA lookups into display text.
 * CheckDescriptionWithRegions edits result descriptions in place using regions from the local
 * database, while the other methods only map statuses, descriptions and fuel letters to resource
 * strings. ResultInfo codes are read three ways: GetExtendedStatusFromResultInfoTable converts
 * them with Convert.ToInt32, GetVehicleResultWarning matches the decimal string of an enum value,
 * and GetFuelType uses Enum.TryParse. The static logger records conversion failures.
 */
namespace QUALARA.Mobile.App.Models.VRS
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using QUALARA.Fennozo.Globals;
	using QUALARA.Fennozo.Globals.Enums;
	using QUALARA.Fennozo.Subscription;
	using QUALARA.Fennozo.Subscription.Enums;
	using QUALARA.Fennozo.VRS;
	using QUALARA.Fennozo.VRS.Models.VRSReply;
	using QUALARA.Mobile.App.Data;
	using QUALARA.Mobile.App.Data.Enums;
	using QUALARA.Mobile.App.Data.Interfaces;
	using QUALARA.Mobile.App.Data.Local;
	using QUALARA.Mobile.App.Data.Local.Extensions;
	using QUALARA.Mobile.App.Essentials;
	using QUALARA.Mobile.App.Interfaces;
	using Xamarin.Forms;

	/// <summary>
	/// Helpers that turn VRS and QUALARA reply data into user-facing text: region labels, no-match
	/// reasons, gas warnings and fuel types.
	/// </summary>
	public static class VRSFunctions
	{
		/// <summary>
		/// Resolved once, when the class is first used. An IQualaraLogManager must be registered
		/// with DependencyService by then; otherwise the static initialisation fails and every
		/// member of this class throws.
		/// </summary>
		private static IQualaraLogger _qualaraLogger = DependencyService.Get<IQualaraLogManager>().GetLog();

		/// <summary>
		/// This method updates the qualara result description with region. It is differentiating between region for the in-country VRS results
		/// VRS results and within the In-Country results regions. ( eg like PAC vs. RSA)
		/// </summary>
		public async static System.Threading.Tasks.Task<int> CheckDescriptionWithRegions(QUALARA.Fennozo.VRS.Models.VRSReply.Results<QUALARA.Fennozo.VRS.Models.VRSReply.QUALARAResult> qualaraResults)
		{
			// The database is opened from QUALARAFunctions.DBPath on each call, and the region of each
			// result is read from it by RecId.
			ICRSDataAccessFactory dataAccessFactory = new QUALARADataAccessFactory();
			ILocalQUALARADataAccess qualaraDataAccess = dataAccessFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
			// Initialise runs on the result of an as cast, which is null if the factory returns a
			// type not implementing ILocalQUALARADataAccess; that would throw here.
			qualaraDataAccess.Initialise(QUALARAFunctions.DBPath);
			DBRegion qualaraResultRegion = DBRegion.NONE;
			// With one state and error never set to a nonzero value here, the loop body runs once
			// and the method always returns 0. STATE increments whether or not a state matched.
			int STATE = 1;
			int error = 0;
			int NUM_STATES = 1;

			#region State Machine

			while (STATE <= NUM_STATES && error == 0)
			{
				if (STATE == 1)
				{
					foreach (QUALARA.Fennozo.VRS.Models.VRSReply.QUALARAResult qualaraResult in qualaraResults)
					{
						// Collapses a dash, two spaces and a dash into one dash: "Golf -  - 1.4"
						// becomes "Golf - 1.4". This runs for every result, whatever its region.
						qualaraResult.Description = qualaraResult.Description.Replace("-  -", "-");
						// Awaited inside the loop, so the lookups run one after another, in result
						// order.
						qualaraResultRegion = await qualaraDataAccess.GetDBRegion(qualaraResult.RecId);
						// Only results from a region other than
						// SystemSettings.Instance.QUALARA_Region get a suffix, and only if the
						// DBREGION label is not already in the description, which keeps a repeated
						// call from appending it twice. Example: app region EU, result region USA,
						// description "X" becomes "X (" + DBREGION + ": " + DBREGION_USA + ")".
						if (qualaraResultRegion != SystemSettings.Instance.QUALARA_Region && qualaraResult.Description.IndexOf(QUALARA.Fennozo.Resources.Mobile.ResourceMobile.DBREGION) < 0)
						{
							// Regions with no case here, such as NONE, leave the
							// description unchanged.
							switch (qualaraResultRegion)
							{
								case DBRegion.DB_REGION_EU:
									qualaraResult.Description += " (" + QUALARA.Fennozo.Resources.Mobile.ResourceMobile.DBREGION +
										": " + QUALARA.Fennozo.Resources.Mobile.ResourceMobile.DBREGION_EU + ")";
									break;
								case DBRegion.DB_REGION_USA:
									qualaraResult.Description += " (" + QUALARA.Fennozo.Resources.Mobile.ResourceMobile.DBREGION +
										": " + QUALARA.Fennozo.Resources.Mobile.ResourceMobile.DBREGION_USA + ")";
									break;
								case DBRegion.DB_REGION_UK:
									qualaraResult.Description += " (" + QUALARA.Fennozo.Resources.Mobile.ResourceMobile.DBREGION +
										": " + QUALARA.Fennozo.Resources.Mobile.ResourceMobile.DBREGION_UK + ")";
									break;
								case DBRegion.DB_REGION_PACIFIC:
									qualaraResult.Description += " (" + QUALARA.Fennozo.Resources.Mobile.ResourceMobile.DBREGION +
										": " + QUALARA.Fennozo.Resources.Mobile.ResourceMobile.DBREGION_PAC + ")";
									break;
								case DBRegion.DB_REGION_RSA:
									qualaraResult.Description += " (" + QUALARA.Fennozo.Resources.Mobile.ResourceMobile.DBREGION +
										": " + QUALARA.Fennozo.Resources.Mobile.ResourceMobile.DBREGION_RSA + ")";
									break;
							}
						}
					}
				}
				STATE++;
			}
			#endregion State Machine

			return error;
		}

		/// <summary>
		/// Returns the overlap warning if any entry carries QualaraResultModelYearOverlap, otherwise an
		/// empty string.
		/// </summary>
		public static string GetExtendedStatusFromResultInfoTable(Results<ResultInfo> resultInfoTable)
		{
			// i starts at -1 because the loop condition pre-increments it. The loop stops at the
			// end of the table or after the first overlap entry, so later entries are not
			// examined. resultInfoTable must not be null, since Count is read outside the try.
			int i = -1;
			bool isInfoResultAvailable = false;
			string extendedStatusFromResultInfoTable = string.Empty;

			while ((++i < resultInfoTable.Count) && (!isInfoResultAvailable))
			{
				try
				{
					// Convert.ToInt32 turns a null code into 0 and throws on non-numeric text.
					// Such a throw is logged below, and the scan moves on to the next entry.
					if (Convert.ToInt32(resultInfoTable[i].ResultInfoCode) == (int)ExtendedStatus.QualaraResultModelYearOverlap)
					{
						extendedStatusFromResultInfoTable = QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_WARNING + " " +
							QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_WARNING_MY_OVERLAP;
						isInfoResultAvailable = true;
					}
				}
				catch (Exception ex)
				{
					_qualaraLogger.Error(ex, ex.Message);
				}
			}
			return extendedStatusFromResultInfoTable;
		}

		/// <summary>
		/// Prefers the reply's StatusDescriptionExt when it is not blank; only when it is null or
		/// whitespace is StatusCodeExt mapped to a resource message, with VIN or licence-plate
		/// wording chosen by requestType where both exist. A null requestStatus gives an empty
		/// string, and otherwise the result is never null because each mapped message falls back to
		/// "". Unmapped codes show the code argument, not StatusCodeExt: code 42 gives the
		/// ERROR_CODE message, then ": 42".
		/// </summary>
		public static string GetNoRegistrationReason(RequestStatus requestStatus, VRSRequestType requestType, QUALARACountry country, int code)
		{
			string noRegistrationReason = string.Empty;
			if (requestStatus != null)
			{
				noRegistrationReason = requestStatus.StatusDescriptionExt;
				if (string.IsNullOrWhiteSpace(noRegistrationReason))
				{
					switch ((ExtendedStatus)requestStatus.StatusCodeExt)
					{
						case ExtendedStatus.InvalidQualaraLicense:
							noRegistrationReason = QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_SUBSCRIPTION ?? "";
							break;
						case ExtendedStatus.InvalidRegistrationFormat:
							noRegistrationReason = (requestType == VRSRequestType.VinCodeRequest
								? QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_VIN_FORMAT
								: QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_LP_FORMAT) ?? "";
							break;
						case ExtendedStatus.InvalidDatabaseVersion:
							noRegistrationReason = QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_VERSION ?? "";
							break;
						case ExtendedStatus.EmptyRequestMessage:
							noRegistrationReason = QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_REQUEST_EMPTY_REQUEST ?? "";
							break;
						case ExtendedStatus.UnknownDataProviderResult:
							noRegistrationReason = (requestType == VRSRequestType.VinCodeRequest
								? QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_UNKNOWN_VRS_VIN_RESULT
								: QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_UNKNOWN_VRS_LP_RESULT) ?? "";
							break;
						case ExtendedStatus.DataProviderUnavailable:
							noRegistrationReason = QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_DATA_SERVICE_UNAVAILABLE ?? "";
							break;
						case ExtendedStatus.EmptyDataProviderResult:
							noRegistrationReason = (requestType == VRSRequestType.VinCodeRequest
								? QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_NO_VIN_DATA
								: QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_NO_LP_DATA) ?? "";
							break;
						case ExtendedStatus.UnknownQualaraResult:
							noRegistrationReason = QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_UNKNOWN_QUALARA_RESULT ?? "";
							break;
						case ExtendedStatus.LicensePlateNotReleased:
							noRegistrationReason = (requestType == VRSRequestType.VinCodeRequest
								? QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_VIN_NOT_RELEASED
								: QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_LP_NOT_RELEASED) ?? "";
							break;
						case ExtendedStatus.InvalidRegistrationCountry:
							noRegistrationReason = QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_VRS_COUNTRY ?? "";
							break;
						case ExtendedStatus.InvalidRegistrationState:
							noRegistrationReason = QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_VRS_STATE ?? "";
							break;
						case ExtendedStatus.QualaraResultInvalidDataProviderCredentials:
							noRegistrationReason = QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_DATA_PROVIDER_CREDENTIALS ?? "";
							// Only CNTR_GER and CNTR_FRA get an extra bracketed suffix; every
							// other country gets the message alone.
							if (country == QUALARACountry.CNTR_GER)
								noRegistrationReason += " (KBA)";
							else if (country == QUALARACountry.CNTR_FRA)
								noRegistrationReason += " (DIV)";
							break;
						case ExtendedStatus.MDCSServiceError:
							noRegistrationReason = QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_MDCS_APP_ERROR ?? "";
							break;
						case ExtendedStatus.FennozoServiceUnavailable:
							noRegistrationReason = QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_FENNOZO_SERVER_UNAVAILABLE ?? "";
							break;
						case ExtendedStatus.LpCountryNotAvailable:
							noRegistrationReason = QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_LP_COUNTRY_NOT_AVAILABLE ?? "";
							break;
						default:
							noRegistrationReason = $"{QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_ERROR_CODE}: {code}";
							break;
					}
				}
			}
			return noRegistrationReason;
		}

		/// <summary>
		/// Follows the same precedence as GetNoRegistrationReason: a non-blank StatusCodeDescExt is
		/// returned as is, a null qualaraStatus gives an empty string, and otherwise StatusCodeExt
		/// picks the message. Unlike that method, every code without its own case,
		/// UnknownQualaraResult included, shares the NO_EXT_STATUS_INFO message, and no "" fallback
		/// is applied to the resources.
		/// </summary>
		public static string GetNoQualaraReason(QUALARAStatus qualaraStatus)
		{
			string noQualaraReason = string.Empty;

			if (qualaraStatus != null)
			{
				noQualaraReason = qualaraStatus.StatusCodeDescExt;
				if (string.IsNullOrWhiteSpace(noQualaraReason))
				{
					// A StatusCodeExt value that Convert.ToInt32 cannot convert throws out of this
					// method, since nothing here catches it.
					switch ((ExtendedStatus)Convert.ToInt32(qualaraStatus.StatusCodeExt))
					{
						case ExtendedStatus.EmptyQualaraResult:
							noQualaraReason = QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_EMPTY_QUALARA_RESULT;
							break;
						case ExtendedStatus.QualaraResultTooBig:
							noQualaraReason = QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_BIG_QUALARA_RESULT;
							break;
						case ExtendedStatus.QualaraResultNoSafetyFeatures:
							noQualaraReason = QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_NO_SAFETY_FEATURES;
							break;
						case ExtendedStatus.QualaraResultVehiclePending:
							noQualaraReason = QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_PENDING_VEHICLE_RESULT;
							break;
						case ExtendedStatus.UnknownQualaraResult:
						default:
							noQualaraReason = QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_NO_EXT_STATUS_INFO;
							break;
					}
				}
			}
			return noQualaraReason;
		}

		/// <summary>
		/// vehicleResult and its ResultInfoTable must be non-null. Codes are matched as decimal
		/// strings of the enum values, so a code written any other way, such as with leading zeros,
		/// does not match. The warning appears only when an aftermarket gas entry exists. Its gas
		/// type comes from the first alternative fuel entry's description; if there is none, the
		/// null description maps to "LPG/CNG/LNG". Example: entries for aftermarket gas and for
		/// alternative fuel "H" give the warning formatted with "CNG".
		/// </summary>
		public static string GetVehicleResultWarning(VehicleResult vehicleResult) {
			bool wasAftermarketGasInstallationPresent = vehicleResult.ResultInfoTable.Any(resultInfo => resultInfo.ResultInfoCode == ((int)ExtendedStatus.QualaraResultAftermarketGasFuelType).ToString());
			var fuelPowertrainResultInfo = vehicleResult.ResultInfoTable.FirstOrDefault(resultInfo => resultInfo.ResultInfoCode == ((int) ExtendedStatus.QualaraResultAlternativeFuel).ToString());
			if (wasAftermarketGasInstallationPresent)
				return string.Format(QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_AFTERMARKET_GAS_INSTALLATION_PRESENT, GasTypeCodeToString(fuelPowertrainResultInfo?.ResultInfoDescription));

			return string.Empty;
		}

		/// <summary>
		/// Case-sensitive; a null, lowercase or other code falls to the combined label. These are
		/// fixed abbreviations, unlike the localised names that
		/// MapFuelTypeLetterToFuelTypeDescription gives for the same letters.
		/// </summary>
		public static string GasTypeCodeToString(string fuelCode) {
			switch (fuelCode) {
				case "G":
					return "LPG";
				case "H":
					return "CNG";
				case "C":
					return "LNG";
				default:
					return "LPG/CNG/LNG";
			}
		}

		/// <summary>
		/// Each entry whose code parses to StandardFuel or AlternativeFuel adds one localised fuel
		/// name, in table order, joined with " + "; other entries add nothing. Example:
		/// StandardFuel with "B" then AlternativeFuel with "G" gives FT_GAS + " + " + FT_LPG. A
		/// null table, or one with no fuel entries, gives an empty string.
		/// </summary>
		public static string GetFuelType(Results<ResultInfo> resultInfoTable) {
			var extendedFuelTypeStatuses = new[] { ExtendedStatus.QualaraResultStandardFuel, ExtendedStatus.QualaraResultAlternativeFuel };
			bool statusCodeIsExtendedFuelTypeStatus(ExtendedStatus status) {
				return extendedFuelTypeStatuses.Contains(status);
			}
			IEnumerable<String> extractFuelType(ResultInfo resultInfo) {
				// Enum.TryParse accepts enum names as well as numeric text, and a number parses
				// even if no ExtendedStatus member has it. A null or otherwise unparsable code is
				// logged and skipped, not thrown.
				bool couldParse = Enum.TryParse(resultInfo.ResultInfoCode, out ExtendedStatus resultInfoStatus);
				if (!couldParse) _qualaraLogger.Error("failed to parse resultInfo.ResultInfoCode to an ExtendedStatus");
				if (couldParse && statusCodeIsExtendedFuelTypeStatus(resultInfoStatus))
					return EnumerableEx.Return(MapFuelTypeLetterToFuelTypeDescription(resultInfo.ResultInfoDescription));
				else
					return Enumerable.Empty<string>();
			}
			var individualFuelTypes = resultInfoTable?.SelectMany(extractFuelType) ?? Enumerable.Empty<string>();
			return string.Join(" + ", individualFuelTypes);
		}

		/// <summary>
		/// Case-sensitive; null, lowercase or unlisted letters give FT_UNKNOWN, so a fuel entry is
		/// never dropped at this step.
		/// </summary>
		private static string MapFuelTypeLetterToFuelTypeDescription(string fuelTypeLetter) {
			switch (fuelTypeLetter)
			{
				case "E":
					return QUALARA.Fennozo.Resources.Mobile.ResourceMobile.FT_ELECTRIC;
				case "G":
					return QUALARA.Fennozo.Resources.Mobile.ResourceMobile.FT_LPG;
				case "H":
					return QUALARA.Fennozo.Resources.Mobile.ResourceMobile.FT_CNG;
				case "C":
					return QUALARA.Fennozo.Resources.Mobile.ResourceMobile.FT_LNG;
				case "W":
					return QUALARA.Fennozo.Resources.Mobile.ResourceMobile.FT_HYDROGEN;
				case "A":
					return QUALARA.Fennozo.Resources.Mobile.ResourceMobile.FT_ALCOHOL;
				case "B":
					return QUALARA.Fennozo.Resources.Mobile.ResourceMobile.FT_GAS;
				case "D":
					return QUALARA.Fennozo.Resources.Mobile.ResourceMobile.FT_DIESEL;
				default:
					return QUALARA.Fennozo.Resources.Mobile.ResourceMobile.FT_UNKNOWN;
			}
		}
	}
}
