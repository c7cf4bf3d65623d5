/*
 * Holds the program's shared values as public compile-time constants in one class, with no methods
 * and no state. The groups are numeric error-code bases, format strings, product edition labels,
 * database region codes, language and culture names, US state codes, stored settings key names,
 * message tokens, URI parts, file names, month abbreviations and country IDs. Callers read them
 * directly, as in QUALARAGlobalConstants.SETTINGS_DB_REGION. C# copies const values into each
 * calling assembly at compile time, so a changed value reaches other assemblies only after they
 * are rebuilt.
 */
using System;

namespace QUALARA.Fennozo.Globals
{
	// Global constants
	public class QUALARAGlobalConstants
	{
		#region Error handling
		/// <summary>
		/// Zero is the success value, and every error base below is at least 10000, so a result of
		/// 0 cannot be mistaken for any base in this class.
		/// </summary>
		public const int NO_ERROR = 0;
		// Windows QUALARAFunctions error base
		public const int CRSFUNCTIONS_ERROR_BASE = 10000;
		// Windows ViewModel error base
		public const int ACTIVATIONVIEWMODEL_ERROR_BASE = 11000;
		public const int CRSIDSELECTIONVIEWMODEL_ERROR_BASE = 12000;
		public const int DOWNLOADUPDATEVIEWMODEL_ERROR_BASE = 13000;
		public const int LICENSEPLATESELECTIONVIEWMODEL_ERROR_BASE = 14000;
		public const int MANUALSELECTIONVIEWMODEL_ERROR_BASE = 15000;
		public const int OEMIDSELECTIONVIEWMODEL_ERROR_BASE = 16000;
		public const int UPDATEMANAGEMENTVIEWMODEL_ERROR_BASE = 17000;
		public const int VEHICLEGRAPHICVIEWMODEL_ERROR_BASE = 18000;
		public const int VINCODESELECTIONVIEWMODEL_ERROR_BASE = 19000;
		public const int VRSRESULTVIEWMODEL_ERROR_BASE = 20000;
		public const int QRCODESELECTIONVIEWMODEL_ERROR_BASE = 21000;
		public const int SEARCHVIEWMODEL_ERROR_BASE = 22000;
		// Domain error base
		public const int LOCALCRSDATAACCESS_ERROR_BASE = 30000;
		/// <summary>
		/// Domain bases start at 30000, so no base in this class falls between 22000 and 29999.
		/// </summary>
		public const int ACTIVATION_ERROR_BASE = 31000;
		public const int CRSSHARED_SVGENGINE_ERROR_BASE = 32000;
		public const int SVGGRAPHIC_UWP_ERRROR_BASE = 33000;
		public const int DCRESULTS_ERROR_BASE = 34000;
		/// <summary>
		/// From here on, related handlers sit 100 apart under a thousand base, 35000 then 35100 to
		/// 35500. If a code is formed as base plus offset, offsets here must stay below 100: 35000
		/// + 99 = 35099 still comes before 35100, but 35000 + 100 would equal
		/// CHECKAVAILABLEUPDATEHANDLER_ERROR_BASE.
		/// </summary>
		public const int CHECKDOWNLOADDATABS_ERROR_BASE = 35000;
		public const int CHECKAVAILABLEUPDATEHANDLER_ERROR_BASE = 35100;
		public const int CHECKAVAILABLESOFTWAREUPDATEHANDLER_ERROR_BASE = 35200;
		public const int CHECKAVAILABLEDATARELEASEUPDATEHANDLER_ERROR_BASE = 35300;
		public const int CHECKAVAILABLEDATABASEUPDATEHANDLER_ERROR_BASE = 35400;
		public const int CRSIDENTIFICATIONCODESERVICE_ERROR_BASE = 35500;
		/// <summary>
		/// This name has no _ERROR_BASE suffix, yet its value, 36000, heads the 36100 to 36300
		/// handler group below, so a search by suffix alone misses it.
		/// </summary>
		public const int PROCESSDOWNLOADDATABS = 36000;
		public const int GETDOWNLOADDATAHANDLER_ERROR_BASE = 36100;
		public const int INSTALLDOWNLOADDATAHANDLER_ERROR_BASE = 36200;
		public const int CLEANUPDOWNLOADDATAHANDLER_ERROR_BASE = 36300;
		public const int ZIPCOMPRESSEDDATAHANDLER_ERROR_BASE = 37000;
		public const int ZIPUNCOMPRESSEDFOLDERHANDLER_ERROR_BASE = 37100;
		/// <summary>
		/// This name ends in ERRORBASE with no underscore, and references must use it exactly as
		/// written.
		/// </summary>
		public const int PROCESSCOMPRESSEDDATABUSINESSSERVICE_ERRORBASE = 37200;
		public const int GETDATABASEVERSIONHISTORYHANDLER_ERROR_BASE = 38000;
		/// <summary>
		/// GETDATABASEVERSIONHISTORY uses 38000 and its update-list variant 38100, and the Windows
		/// group below continues at 38200, so all three share the 38000 band.
		/// </summary>
		public const int GETDATABASEVERSIONHISTORYUPDATELISTHANDLER_ERROR_BASE = 38100;
		// Winows base
		public const int WINDOWS_VEHICLEGRAPHICVIEWMODEL_ERROR_BASE = 38200;
		/// <summary>
		/// Every base value in this class is distinct, so an int code maps back to at most one
		/// base. Keep it that way when adding a base by checking the value against the whole list,
		/// not only against its neighbours.
		/// </summary>
		public const int ACTIVATIONHELPERFUNCTIONS_ERROR_BASE = 38300;
		public const int VEHICLEGRAPHICHELPERFUNCTIONS_ERROR_BASE = 38400;
		public const int CONFIGSERVICEHELPERFUNCTIONS_ERROR_BASE = 38500;
		public const int DATAINFOHELPERFUNCTIONS_ERROR_BASE = 38600;
		public const int WINDOWS_MAINVIEWMODEL_ERROR_BASE = 38700;
		public const int WINDOWS_STARTUPVIEWMODEL_ERROR_BASE = 38800;
		/// <summary>
		/// The update-list content handlers run from 39000 to 39300 in steps of 100, and 38900
		/// holds no base.
		/// </summary>
		public const int READUPDATELISTCONTENTHANDLER_ERROR_BASE = 39000;
		public const int SORTUPDATELISTCONTENTHANDLER_ERROR_BASE = 39100;
		public const int FILTERSORTUPDATELISTCONTENTHANDLER_ERROR_BASE = 39200;
		public const int DETAILINFOUPDATELISTCONTENTHANDLER_ERROR_BASE = 39300;
		/// <summary>
		/// This base (40000), UPDATEMANAGEMENTVM_ERROR_BASE (41000) and
		/// UPDATEMANAGEMENTVIEWMODEL_ERROR_BASE (17000) are three separate values with similar
		/// names, so choose the one to use by value.
		/// </summary>
		public const int WINDOWS_UPDATEMANAGEMENTVM_ERROR_BASE  = 40000;
		public const int WINDOWS_DIAGNOSTICSINFOVIEWMODEL_ERROR_BASE = 40100;
		public const int WINDOWS_ACTIVATIONVIEWMODEL_ERROR_BASE = 40200;
		public const int WINDOWS_MAINMENUVIEWMODEL_ERROR_BASE = 40300;
		public const int WINDOWS_VEHICLEFAVOURITESSELECTIONVIEWMODEL_ERROR_BASE = 40400;
		public const int UPDATEMANAGEMENTVM_ERROR_BASE = 41000;
		/// <summary>
		/// 42000 opens a band of service bases at 42000 to 42300, and the next group starts at
		/// 43000.
		/// </summary>
		public const int WINDOWS_FENNOZOAPICLIENT_ERROR_BASE = 42000;
		public const int CRSPREFERENCESERVICE_ERROR_BASE = 42100;
		public const int CRSEXTRANETINFOSERVICE_ERROR_BASE = 42200;
		public const int CRSVEHICLEFAVOURITESERVICE_ERROR_BASE = 42300;
		public const int WINDOWS_DOWNLOADVIEWMODEL_ERROR_BASE = 43000;
		public const int WINDOWS_SETTINGSVIEWMODEL_ERROR_BASE = 43100;
		public const int WINDOWS_DISPATCHCENTERRESULTSVIEWMODEL_ERROR_BASE = 43200;
		public const int WINDOWS_DOCUMENTVIEWERVIEWMODEL_ERROR_BASE = 43300;
		public const int FENNOZODOCHELPERFUNCTIONS_ERROR_BASE = 43400;
		public const int CONVERTDOCUMENT_ERROR_BASE = 43500;
		public const int KNOWLEDGEBASEHELPERFUNCTIONS_ERROR_BASE = 43600;
		public const int WINDOWS_FILESYSTEMSERVICE_ERROR_BASE = 43700;
		/// <summary>
		/// Bases from 43000 to 43900 fill every step of 100 in that thousand, so a new base here
		/// would need a free value elsewhere.
		/// </summary>
		public const int BUILDLISTOFDBVEHICLEGRAPHICBS_ERROR_BASE = 43800;
		public const int OFFLINEDATACONFIGREADERBS_ERROR_BASE = 43900;
		public const int OFFLINEDATAPROCESSBS_ERROR_BASE = 44000;
		public const int CHECKFENNOZOSERVICEREACHABILITYBS_ERROR_BASE = 44100;
		/// <summary>
		/// This differs from CHECKFENNOZOSERVICEREACHABILITYBS_ERROR_BASE above only by the S in
		/// SERVICES, and the two hold different values, 44100 and 44200.
		/// </summary>
		public const int CHECKFENNOZOSERVICESREACHABILITYBS_ERROR_BASE = 44200;
		public const int FOLDERBROWSERDIALOGSERVICE_ERROR_BASE = 44300;
		public const int CHECKFULLDATARELEASEFILESHANDLER_ERROR_BASE = 44400;
		public const int NETWORKSTATUSHELPERFUNCTIONS_ERROR_BASE = 44500;
		public const int COMPAREDBANDCREATEUPDATELISTHANDLER_ERROR_BASE = 44600;
		public const int BUILDLISTOFUPDATEFILESTOINSTALLBS_ERROR_BASE = 44700;
		public const int COMPAREVEHICLEGRAPHICLISTSBS_ERROR_BASE = 44800;
		public const int GETCURRENTDATARELEASEHANDLER_ERROR_BASE = 44900;
		public const int GETVEHICLEGRAPHICRELEASEBS_ERROR_BASE = 45000;
		public const int VERSIONSTRINGPARSERBS_ERROR_BASE = 45100;
		/// <summary>
		/// The extra space after const has no effect, and the value 45200 follows the same 100-step
		/// run as its neighbours.
		/// </summary>
		public const  int INSTALLDATAFILESBUSINESSSERVICE_ERROR_BASE = 45200;
		public const int INSTALLDATAHANDLER_ERROR_BASE = 45300;
		public const int TYPEOFDATAUPDATEHANDLER_ERROR_BASE = 45400;
		public const int READOFFLINEDATACONFIGHANDLER_ERROR_BASE = 45500;
		public const int WINDOWS_DATAINSTALLOPTIONSVIEWMODEL_ERROR_BASE = 45600;
		public const int WINDOWS_DEVICEINFO_ERROR_BASE = 45700;
		public const int WINDOWS_TRANSLATEEXTENSION_ERROR_BASE = 45800;
		public const int BACKGROUNDSCHEDULERBUSINESSSERVICE_ERROR_BASE = 45900;
		public const int WRITEDATATOENCRYPTEDFILEBUSINESSSERVICE_ERROR_BASE = 46000;
		public const int READENCRYPTEDFILEBUSINESSSERVICE_ERROR_BASE = 46100;
		public const int INSTALLSOFTWAREUPDATEBUSINESSSERVICE_ERROR_BASE = 46200;
		public const int NUMERICTEXTBOX_ERROR_BASE = 46300;
		public const int WINDOWS_MANAGEMENTVIEWMODEL_ERROR_BASE = 46400;
		public const int CRSSCHEDULERINFOSERVICE_ERROR_BASE = 46500;
		public const int WINDOWS_STRINGSERVICE_ERROR_BASE = 46600;
		/// <summary>
		/// After 46600 the next base is 47100, not 46700, and 48000 to 48200 follow, so 46700 to
		/// 47099 and 47200 to 47999 hold no base here.
		/// </summary>
		public const int SOFTWARECHECKHANDLER_ERROR_BASE = 47100;
		public const int WINDOWS_OFFLINEDATAPROCESSVIEWMODEL_ERROR_BASE = 48000;
		public const int WINDOWS_ONLINEDATAPROCESSVIEWMODEL_ERROR_BASE = 48100;
		public const int CHECKPRECONDITIONSHANDLER_ERROR_BASE = 48200;
		/// <summary>
		/// Bases from 49000 to 51000 run without a break in steps of 100, and
		/// WINDOWS_UNSUBSCRIBE_ERROR_BASE at 51000 is the highest value in the list.
		/// </summary>
		public const int NOTIFYICONCREATORBUSINESSSERVICE_ERROR_BASE = 49000;
		public const int RUNAUTOBUSINESSERVICE_ERROR_BASE = 49100;
		public const int SHORTCUTBUSINESSERVICE_ERROR_BASE = 49200;
		public const int SHORTCUTEXTENSION_ERROR_BASE = 49300;
		public const int REGISTRYSYSTEMSERVICE_ERROR_BASE = 49400;
		public const int FENNOZODATEFORMATPARSERBS_ERROR_BASE = 49500;
		public const int WINDOWS_ACTIVATIONFAILURE_ERROR_BASE = 49600;
		public const int WINDOWS_ACTIVATIONSUCCESSFUL_ERROR_BASE = 49700;
		public const int WINDOWS_APPMODESELECTION_ERROR_BASE = 49800;
		public const int WINDOWS_CONNECTIONSTATESELECTION_ERROR_BASE = 49900;
		public const int WINDOWS_DEMOSELECTION_ERROR_BASE = 50000;
		public const int WINDOWS_LICENCEMANAGEMENT_ERROR_BASE = 50100;
		public const int WINDOWS_LICENCETYPESELECTION_ERROR_BASE = 50200;
		public const int WINDOWS_OFFLINERENEWALSINGLESEAT_ERROR_BASE = 50300;
		public const int WINDOWS_OFFLINERENEWALSITE_ERROR_BASE = 50400;
		public const int WINDOWS_OFFLINESINGLESEATACTIVATION_ERROR_BASE = 50500;
		public const int WINDOWS_OFFLINESITEACTIVATION_ERROR_BASE = 50600;
		public const int WINDOWS_ONLINEACTIVATION_ERROR_BASE = 50700;
		public const int WINDOWS_RENEWALFAILURE_ERROR_BASE = 50800;
		public const int WINDOWS_RENEWALSUCCESSFUL_ERROR_BASE = 50900;
		public const int WINDOWS_UNSUBSCRIBE_ERROR_BASE = 51000;
		#endregion

		#region String formatting
		/// <summary>
		/// A composite format for String.Format: String.Format(STRING_FORMAT_MODEL_YEAR, 2015,
		/// 2019) gives "2015-2019". "G" is the general format for numbers, and a string argument
		/// ignores the specifier because string does not implement IFormattable.
		/// </summary>
		public const string STRING_FORMAT_MODEL_YEAR = "{0:G}-{1:G}";
		/// <summary>
		/// Same as the model-year format, plus two spaces and a third argument: with arguments
		/// 2015, 2019 and "X" the result is "2015-2019  X". The double space is part of the output.
		/// </summary>
		public const string STRING_FORMAT_MODEL_YEAR_UK_ID = "{0:G}-{1:G}  {2:G}";
		/// <summary>
		/// Formats an extra piece of model text with a leading space, dash and space:
		/// String.Format(STRING_MODEL_INFO_SEPARATOR, "Estate") gives " - Estate", which is meant
		/// to be appended after text already built.
		/// </summary>
		public const string STRING_MODEL_INFO_SEPARATOR = " - {0}";
		/// <summary>
		/// A single question mark, used as display text where no real value is shown.
		/// </summary>
		public const string STRING_WORST_CASE = "?";
		public const string WHITESPACE = " ";

		#endregion

		#region Product editions
		/// <summary>
		/// Full edition names. Each pairs with the ABBR constant that has the same suffix, so
		/// STD_FULL maps "Standard Edition" to "STD". The pairing rests only on the names, and
		/// nothing in this class links the two lists.
		/// </summary>
		public const string QUALARA_PRODUCTEDITION_STD_LITE = "Standard Lite Edition";
		public const string QUALARA_PRODUCTEDITION_STD_BASIC = "Standard Basic Edition";
		public const string QUALARA_PRODUCTEDITION_STD_FULL = "Standard Edition";
		public const string QUALARA_PRODUCTEDITION_STD_RSA = "Standard Road Assist Edition";
		public const string QUALARA_PRODUCTEDITION_RDW = "RDW Edition";
		public const string QUALARA_PRODUCTEDITION_VIN = "VIN Edition";
		public const string QUALARA_PRODUCTEDITION_RDW_LITE = "RDW Lite Edition";
		public const string QUALARA_PRODUCTEDITION_RDW_RSA = "RDW Road Assist Edition";
		public const string QUALARA_PRODUCTEDITION_RDW_PLUS = "RDW+ Edition";
		public const string QUALARA_PRODUCTEDITION_RDW_PLUS_LITE = "RDW+ Lite Edition";
		/// <summary>
		/// Ten abbreviations match the ten full names above. "RDW+" and "RDW+ Lite" contain a plus
		/// sign, and a space in the latter, which form-encoded query strings read as a space, so
		/// such values need encoding before they go into a URI.
		/// </summary>
		public const string QUALARA_PRODUCTEDITION_ABBR_STD_LITE = "STD Lite";
		public const string QUALARA_PRODUCTEDITION_ABBR_STD_BASIC = "STD Basic";
		public const string QUALARA_PRODUCTEDITION_ABBR_STD_FULL = "STD";
		public const string QUALARA_PRODUCTEDITION_ABBR_STD_RSA = "STD RSA";
		public const string QUALARA_PRODUCTEDITION_ABBR_RDW = "RDW";
		public const string QUALARA_PRODUCTEDITION_ABBR_VIN = "VIN";
		public const string QUALARA_PRODUCTEDITION_ABBR_RDW_LITE = "RDW Lite";
		public const string QUALARA_PRODUCTEDITION_ABBR_RDW_RSA = "RDW RSA";
		public const string QUALARA_PRODUCTEDITION_ABBR_RDW_PLUS = "RDW+";
		public const string QUALARA_PRODUCTEDITION_ABBR_RDW_PLUS_LITE = "RDW+ Lite";
		#endregion

		#region DB Region
		// expected string: DB_ID_6_CHARACTERS = DB_REGION_3_CHARACTER_ABBR + DB_YEAR_2_CHARACTER_ABBR + DB_MONTH_1_CHARACTER_ABBR_HEX + DB_DAY_2_CHARACTER_ABBR + DB_COUNT_IN_THE_TO_HEX_UPPERCASE_STRING
		public const string DB_REGION_ABBR_EU = "EU";
		/// <summary>
		/// Region codes differ in length: PAC and USA have three characters, while EU, UK and SA
		/// have two. A region prefix therefore cannot be taken as a fixed-width slice of a longer
		/// ID.
		/// </summary>
		public const string DB_REGION_ABBR_PAC = "PAC";
		public const string DB_REGION_ABBR_UK = "UK";
		public const string DB_REGION_ABBR_USA = "USA";
		/// <summary>
		/// The constant name says RSA but the stored value is "SA", so code that matches a region
		/// by text must use the value.
		/// </summary>
		public const string DB_REGION_ABBR_RSA = "SA";
		#endregion

		#region Language settings
		/// <summary>
		/// Each language has an ABBR, FULL and CULTUREINFO triple that shares a suffix, and twenty
		/// languages are defined. The CULTUREINFO values are language-region names that CultureInfo
		/// accepts, so new CultureInfo(LANG_CULTUREINFO_NLD) gives Dutch as used in the
		/// Netherlands.
		/// </summary>
		public const string LANG_ABBR_NLD = "NLD";
		public const string LANG_FULL_NLD = "Nederlands";
		public const string LANG_CULTUREINFO_NLD = "nl-NL";

		/// <summary>
		/// English uses the abbreviation "ENU" with culture "en-US", and it is the only language
		/// here with no matching TWO_ISO constant below.
		/// </summary>
		public const string LANG_ABBR_ENU = "ENU";
		public const string LANG_FULL_ENU = "English";
		public const string LANG_CULTUREINFO_ENU = "en-US";

		public const string LANG_ABBR_GER = "GER";
		public const string LANG_FULL_GER = "Deutsch";
		public const string LANG_CULTUREINFO_GER = "de-DE";

		public const string LANG_ABBR_CZE = "CZE";
		/// <summary>
		/// The FULL names hold non-ASCII letters, and several use non-Latin scripts further down,
		/// so the source file must keep an encoding such as UTF-8 that preserves them, or the
		/// compiled strings change.
		/// </summary>
		public const string LANG_FULL_CZE = "Český";
		public const string LANG_CULTUREINFO_CZE = "cs-CZ";

		public const string LANG_ABBR_DAN = "DAN";
		public const string LANG_FULL_DAN = "Dansk";
		public const string LANG_CULTUREINFO_DAN = "da-DK";

		public const string LANG_ABBR_ESP = "ESP";
		public const string LANG_FULL_ESP = "Español";
		public const string LANG_CULTUREINFO_ESP = "es-ES";

		public const string LANG_ABBR_FIN = "FIN";
		public const string LANG_FULL_FIN = "Suomi";
		public const string LANG_CULTUREINFO_FIN = "fi-FI";

		public const string LANG_ABBR_FRA = "FRA";
		public const string LANG_FULL_FRA = "Français";
		public const string LANG_CULTUREINFO_FRA = "fr-FR";

		public const string LANG_ABBR_HUN = "HUN";
		public const string LANG_FULL_HUN = "Magyar";
		public const string LANG_CULTUREINFO_HUN = "hu-HU";

		public const string LANG_ABBR_ITA = "ITA";
		public const string LANG_FULL_ITA = "Italiano";
		public const string LANG_CULTUREINFO_ITA = "it-IT";

		public const string LANG_ABBR_NOR = "NOR";
		public const string LANG_FULL_NOR = "Norsk";
		/// <summary>
		/// Norwegian uses "nn-NO", whose language part "nn" matches TWO_ISO_NORWEGIAN, while the
		/// three-letter abbreviation is "NOR".
		/// </summary>
		public const string LANG_CULTUREINFO_NOR = "nn-NO";

		public const string LANG_ABBR_POL = "POL";
		public const string LANG_FULL_POL = "Polski";
		public const string LANG_CULTUREINFO_POL = "pl-PL";

		public const string LANG_ABBR_POR = "POR";
		public const string LANG_FULL_POR = "Português";
		public const string LANG_CULTUREINFO_POR = "pt-PT";

		public const string LANG_ABBR_SWE = "SWE";
		public const string LANG_FULL_SWE = "Svenska";
		public const string LANG_CULTUREINFO_SWE = "sv-SE";

		public const string LANG_ABBR_HRV = "HRV";
		public const string LANG_FULL_HRV = "Hrvatski";
		public const string LANG_CULTUREINFO_HRV = "hr-HR";

		public const string LANG_ABBR_HEB = "HEB";
		/// <summary>
		/// This name is written in a right-to-left script, so its display depends on the UI's
		/// bidirectional text handling, not only on the string.
		/// </summary>
		public const string LANG_FULL_HEB = "עברית";
		public const string LANG_CULTUREINFO_HEB = "he-IL";

		public const string LANG_ABBR_SLV = "SLV";
		public const string LANG_FULL_SLV = "Slovenščina";
		public const string LANG_CULTUREINFO_SLV = "sl-SI";

		public const string LANG_ABBR_RUS = "RUS";
		public const string LANG_FULL_RUS = "Россию";
		public const string LANG_CULTUREINFO_RUS = "ru-RU";

		public const string LANG_ABBR_ARA = "ARA";
		public const string LANG_FULL_ARA = "العربية";
		/// <summary>
		/// The Arabic culture pairs the language "ar" with the region "AE", so number and date
		/// formats follow that region.
		/// </summary>
		public const string LANG_CULTUREINFO_ARA = "ar-AE";

		public const string LANG_ABBR_UKR = "UKR";
		public const string LANG_FULL_UKR = "Українська";
		public const string LANG_CULTUREINFO_UKR = "uk-UA";
		#endregion

		#region USA states
		// Operational states
		public const string USA_STATE_ABBR_AL = "AL";
		/// <summary>
		/// Fifty-two abbreviations are declared here: the 50 states plus DC and PR. Each pairs with
		/// the USA_STATE_FULLNAME constant of the same suffix below.
		/// </summary>
		public const string USA_STATE_ABBR_AK = "AK";
		public const string USA_STATE_ABBR_AR = "AR";
		public const string USA_STATE_ABBR_AZ = "AZ";
		public const string USA_STATE_ABBR_CA = "CA";
		public const string USA_STATE_ABBR_CO = "CO";
		public const string USA_STATE_ABBR_CT = "CT";
		public const string USA_STATE_ABBR_DC = "DC";
		public const string USA_STATE_ABBR_DE = "DE";
		public const string USA_STATE_ABBR_FL = "FL";
		public const string USA_STATE_ABBR_GA = "GA";
		public const string USA_STATE_ABBR_HI = "HI";
		public const string USA_STATE_ABBR_IA = "IA";
		public const string USA_STATE_ABBR_ID = "ID";
		public const string USA_STATE_ABBR_IL = "IL";
		public const string USA_STATE_ABBR_IN = "IN";
		public const string USA_STATE_ABBR_KS = "KS";
		public const string USA_STATE_ABBR_KY = "KY";
		public const string USA_STATE_ABBR_LA = "LA";
		public const string USA_STATE_ABBR_MA = "MA";
		public const string USA_STATE_ABBR_ME = "ME";
		public const string USA_STATE_ABBR_MD = "MD";
		public const string USA_STATE_ABBR_MI = "MI";
		public const string USA_STATE_ABBR_MN = "MN";
		public const string USA_STATE_ABBR_MO = "MO";
		public const string USA_STATE_ABBR_MS = "MS";
		public const string USA_STATE_ABBR_MT = "MT";
		public const string USA_STATE_ABBR_NC = "NC";
		public const string USA_STATE_ABBR_ND = "ND";
		public const string USA_STATE_ABBR_NE = "NE";
		public const string USA_STATE_ABBR_NH = "NH";
		public const string USA_STATE_ABBR_NJ = "NJ";
		public const string USA_STATE_ABBR_NM = "NM";
		public const string USA_STATE_ABBR_NV = "NV";
		public const string USA_STATE_ABBR_NY = "NY";
		public const string USA_STATE_ABBR_OH = "OH";
		public const string USA_STATE_ABBR_OK = "OK";
		public const string USA_STATE_ABBR_OR = "OR";
		public const string USA_STATE_ABBR_PA = "PA";
		public const string USA_STATE_ABBR_PR = "PR";
		public const string USA_STATE_ABBR_RI = "RI";
		public const string USA_STATE_ABBR_SC = "SC";
		public const string USA_STATE_ABBR_SD = "SD";
		public const string USA_STATE_ABBR_TN = "TN";
		public const string USA_STATE_ABBR_TX = "TX";
		public const string USA_STATE_ABBR_UT = "UT";
		public const string USA_STATE_ABBR_VA = "VA";
		public const string USA_STATE_ABBR_VT = "VT";
		public const string USA_STATE_ABBR_WA = "WA";
		public const string USA_STATE_ABBR_WI = "WI";
		public const string USA_STATE_ABBR_WV = "WV";
		public const string USA_STATE_ABBR_WY = "WY";

		/// <summary>
		/// The full names pair with the abbreviations by suffix, which matters where codes look
		/// alike: ME is "Maine", MD "Maryland", MA "Massachusetts" and MT "Montana".
		/// </summary>
		public const string USA_STATE_FULLNAME_AL = "Alabama";
		public const string USA_STATE_FULLNAME_AK = "Alaska";
		public const string USA_STATE_FULLNAME_AR = "Arkansas";
		public const string USA_STATE_FULLNAME_AZ = "Arizona";
		public const string USA_STATE_FULLNAME_CA = "California";
		public const string USA_STATE_FULLNAME_CO = "Colorado";
		public const string USA_STATE_FULLNAME_CT = "Connecticut";
		public const string USA_STATE_FULLNAME_DC = "District of Columbia";
		public const string USA_STATE_FULLNAME_DE = "Delaware";
		public const string USA_STATE_FULLNAME_FL = "Florida";
		public const string USA_STATE_FULLNAME_GA = "Georgia";
		public const string USA_STATE_FULLNAME_HI = "Hawaii";
		public const string USA_STATE_FULLNAME_IA = "Iowa";
		public const string USA_STATE_FULLNAME_ID = "Idaho";
		public const string USA_STATE_FULLNAME_IL = "Illinois";
		public const string USA_STATE_FULLNAME_IN = "Indiana";
		public const string USA_STATE_FULLNAME_KS = "Kansas";
		public const string USA_STATE_FULLNAME_KY = "Kentucky";
		public const string USA_STATE_FULLNAME_LA = "Louisiana";
		public const string USA_STATE_FULLNAME_MA = "Massachusetts";
		public const string USA_STATE_FULLNAME_ME = "Maine";
		public const string USA_STATE_FULLNAME_MD = "Maryland";
		public const string USA_STATE_FULLNAME_MI = "Michigan";
		public const string USA_STATE_FULLNAME_MN = "Minnesota";
		public const string USA_STATE_FULLNAME_MO = "Missouri";
		public const string USA_STATE_FULLNAME_MS = "Mississippi";
		public const string USA_STATE_FULLNAME_MT = "Montana";
		public const string USA_STATE_FULLNAME_NC = "North Carolina";
		public const string USA_STATE_FULLNAME_ND = "North Dakota";
		public const string USA_STATE_FULLNAME_NE = "Nebraska";
		public const string USA_STATE_FULLNAME_NH = "New Hampshire";
		public const string USA_STATE_FULLNAME_NJ = "New Jersey";
		public const string USA_STATE_FULLNAME_NM = "New Mexico";
		public const string USA_STATE_FULLNAME_NV = "Nevada";
		public const string USA_STATE_FULLNAME_NY = "New York";
		public const string USA_STATE_FULLNAME_OH = "Ohio";
		public const string USA_STATE_FULLNAME_OK = "Oklahoma";
		public const string USA_STATE_FULLNAME_OR = "Oregon";
		public const string USA_STATE_FULLNAME_PA = "Pennsylvania";
		public const string USA_STATE_FULLNAME_PR = "Puerto Rico";
		public const string USA_STATE_FULLNAME_RI = "Rhode Island";
		public const string USA_STATE_FULLNAME_SC = "South Carolina";
		public const string USA_STATE_FULLNAME_SD = "South Dakota";
		public const string USA_STATE_FULLNAME_TN = "Tennessee";
		public const string USA_STATE_FULLNAME_TX = "Texas";
		public const string USA_STATE_FULLNAME_UT = "Utah";
		public const string USA_STATE_FULLNAME_VA = "Virginia";
		public const string USA_STATE_FULLNAME_VT = "Vermont";
		public const string USA_STATE_FULLNAME_WA = "Washington";
		public const string USA_STATE_FULLNAME_WI = "Wisconsin";
		public const string USA_STATE_FULLNAME_WV = "West Virginia";
		public const string USA_STATE_FULLNAME_WY = "Wyoming";
		#endregion

		#region Settings keys
		/// <summary>
		/// The values are the stored key names, and several do not match their constant names. For
		/// example, SETTINGS_QUALARA_USA_STATE is "usa_state" and SETTINGS_USE_CRSGATEWAY is
		/// "use_gateway", so trace a setting by its value. Changing a value leaves anything already
		/// stored under the old key unread.
		/// </summary>
		public const string SETTINGS_PRE_CONFIG_VERSION = "pre_config_version";
		/// <summary>
		/// Keys are lower-case with underscores, and the one exception is noted below. The other
		/// lines in this region name the key only, not the type of value stored under it.
		/// </summary>
		public const string SETTINGS_WORST_CASE = "worst_case";
		public const string SETTINGS_QUICK_SELECT = "quick_select";
		public const string SETTINGS_SEARCH_ENABLED = "search_enabled";
		public const string SETTINGS_MANUAL_SELECTION_SEARCH_FIELD_ENABLED = "manual_selection_search_field_enabled";
		/// <summary>
		/// This constant alone starts with SETTING_ rather than SETTINGS_, so a search for the
		/// SETTINGS_ prefix misses it.
		/// </summary>
		public const string SETTING_AUTO_START_APPLICATION_ON_START_UP = "auto_start_application_on_start_up";
		public const string SETTINGS_LOCK_VIEW = "lock_view";
		public const string SETTINGS_DB_REGION = "db_region";
		public const string SETTINGS_QUALARA_COUNTRY = "qualara_country";
		public const string SETTINGS_QUALARA_USA_STATE = "usa_state";
		public const string SETTINGS_QUALARA_LOCALE = "qualara_locale";
		public const string SETTINGS_LP_ENABLED = "lp_enabled";
		public const string SETTINGS_VIN_ENABLED = "vin_enabled";
		/// <summary>
		/// The value keeps the qualara_ prefix, like the country and locale keys above, while the
		/// other feature switches around it have none.
		/// </summary>
		public const string SETTINGS_QUALARA_ID_ENABLED = "qualara_id_enabled";
		public const string SETTINGS_OEM_ID_ENABLED = "oem_id_enabled";
		public const string SETTINGS_KB_ENABLED = "kb_enabled";
		public const string SETTINGS_KBSERVICE_USERNAME = "kbservice_username";
		public const string SETTINGS_KBSERVICE_PASSWORD = "kbservice_password";
		public const string SETTINGS_GW_ENABLED = "gw_enabled";
		public const string SETTINGS_SHOW_UK_REG_ID = "show_uk_reg_id";
		public const string SETTINGS_DATA_UPDATES_ENABLED = "data_updates_enabled";
		public const string SETTINGS_MOBILE_DATA_ENABLED = "mobile_data_enabled";
		public const string SETTINGS_CHECK_LOCAL_STORAGE = "check_local_storage";
		public const string SETTINGS_REMOVE_LOCAL_SOURCE = "remove_local_source";
		/// <summary>
		/// The start and end keys form a pair that bound a scheduled update window, and each is
		/// read under its own key.
		/// </summary>
		public const string SETTINGS_SCHEDULED_UPDATE_START_TIME = "scheduled_update_start_time";
		public const string SETTINGS_SCHEDULED_UPDATE_END_TIME = "scheduled_update_end_time";
		/// <summary>
		/// This is the only key with upper-case letters. Keep the case as written, because a
		/// case-sensitive store treats "custom_settings_be" as a different key.
		/// </summary>
		public const string SETTINGS_CUSTOM_SETTINGS_BE = "custom_settings_BE";
		public const string SETTINGS_SLC_STATUS = "slc_status";
		public const string SETTINGS_LAST_LICENSE_CHECK_TIMESTAMP = "last_license_check_timestamp";
		/// <summary>
		/// The four external graphic file keys share one prefix, and each stores a separate part of
		/// the storage access details.
		/// </summary>
		public const string SETTINGS_EXTERNAL_GRAPHIC_FILES_CONNECTION_STRING = "external_graphic_files_connection_string";
		public const string SETTINGS_EXTERNAL_GRAPHIC_FILES_CONTAINER_NAME = "external_graphic_files_container_name";
		public const string SETTINGS_EXTERNAL_GRAPHIC_FILES_STORAGE_ADDRESS = "external_graphic_files_storage_address";
		public const string SETTINGS_EXTERNAL_GRAPHIC_FILES_SAS_TOKEN = "external_graphic_files_sas_token";
		public const string SETTINGS_EXTRANET_UPDATE_TIMESTAMP = "extranet_update_timestamp";
		public const string SETTINGS_EXTRANET_DB_VERSION = "extranet_db_version";
		public const string SETTINGS_EXTRANET_SW_VERSION = "extranet_sw_version";
		/// <summary>
		/// The value is "subservice_base_address", shorter than the constant name, and the matching
		/// port key below differs again.
		/// </summary>
		public const string SETTINGS_SUBSCR_SERVICE_BASE_ADDRESS = "subservice_base_address";
		/// <summary>
		/// The stored key is spelled "subservic_port", so every read and write must use this
		/// constant instead of retyping the string.
		/// </summary>
		public const string SETTINGS_SUBSCR_SERVICE_PORT = "subservic_port";
		public const string SETTINGS_VRS_BASE_ADDRESS = "vrs_base_address";
		public const string SETTINGS_VRS_PORT = "vrs_port";
		public const string SETTINGS_API_BASE_ADDRESS = "api_base_address";
		public const string SETTINGS_API_PORT = "api_port";
		public const string SETTINGS_DC_RESULTS_ENABLED = "dc_results_enabled";
		public const string SETTINGS_USE_CRSGATEWAY = "use_gateway";
		/// <summary>
		/// The gateway keys use the prefix gateway_ without crs, so the stored names differ from
		/// the constant names.
		/// </summary>
		public const string SETTINGS_CRSGATEWAY_BASE_ADDRESS = "gateway_base_address";
		public const string SETTINGS_CRSGATEWAY_PORT = "gateway_port";
		public const string SETTINGS_CRSGATEWAY_USERNAME = "gateway_username";
		public const string SETTINGS_CRSGATEWAY_PASSWORD = "gateway_password";
		public const string SETTINGS_USE_PROXY = "use_proxy";
		public const string SETTINGS_OCR_BASE_ADDRESS = "ocr_service_base_address";
		public const string SETTINGS_CONFIG_BASE_ADDRESS = "config_base_address";
		/// <summary>
		/// The proxy keys use the prefix proxy_, so "proxy_address" and "proxy_port" are the names
		/// found in storage.
		/// </summary>
		public const string SETTINGS_PROXYSERVER_ADDRESS = "proxy_address";
		public const string SETTINGS_PROXYSERVER_PORT = "proxy_port";
		public const string SETTINGS_PROXYSERVER_USERNAME = "proxy_username";
		public const string SETTINGS_PROXYSERVER_PASSWORD = "proxy_password";
		public const string SETTINGS_BYPASS_SYSTEMPROXY = "bypass_system_proxy";
		/// <summary>
		/// Belgium and Germany each have four keys, for address, port, username and password, and
		/// they differ only in the country suffix, as "vrs_port_belgium" and "vrs_port_germany".
		/// </summary>
		public const string SETTINGS_VRS_ADDRESS_BELGIUM = "vrs_address_belgium";
		public const string SETTINGS_VRS_PORT_BELGIUM = "vrs_port_belgium";
		public const string SETTINGS_VRS_USERNAME_BELGIUM = "vrs_username_belgium";
		public const string SETTINGS_VRS_PASSWORD_BELGIUM = "vrs_password_belgium";
		public const string SETTINGS_VRS_ADDRESS_GERMANY = "vrs_address_germany";
		public const string SETTINGS_VRS_PORT_GERMANY = "vrs_port_germany";
		public const string SETTINGS_VRS_USERNAME_GERMANY = "vrs_username_germany";
		public const string SETTINGS_VRS_PASSWORD_GERMANY = "vrs_password_germany";
		/// <summary>
		/// The default update address and port are stored under keys separate from update_address
		/// and update_port below, so both pairs can hold values at once.
		/// </summary>
		public const string SETTINGS_DEFAULT_UPDATESERVER_ADDRESS = "default_update_address";
		public const string SETTINGS_DEFAULT_UPDATESERVER_PORT = "default_update_port";
		public const string SETTINGS_UPDATESERVER_ADDRESS = "update_address";
		public const string SETTINGS_UPDATESERVER_PORT = "update_port";
		public const string SETTINGS_UPDATESERVER_USERNAME = "update_username";
		public const string SETTINGS_UPDATESERVER_PASSWORD = "update_password";
		// Registry settings
		public const string SETTINGS_DOWNLOAD_STATUS = "download_status";
		/// <summary>
		/// These keys join "lastupdate" without an underscore, while the next key uses
		/// "last_background_update", so search by the exact value.
		/// </summary>
		public const string SETTINGS_LAST_UPDATE_CHECK_TIMESTAMP = "lastupdate_check_timestamp";
		public const string SETTINGS_IS_BACKGROUNDUPDATEINPROGRESS = "is_backgroundupdate_in_progress";
		public const string SETTINGS_LAST_UPDATE_INSTALLED_TIMESTAMP = "lastupdate_installed_timestamp";
		public const string SETTINGS_LAST_UPDATE_RESULT = "lastupdate_result";
		public const string SETTINGS_ALLOW_ADVANCED_SETTINGS = "allow_advanced_settings";
		public const string SETTINGS_CURRENT_DOWNLOAD_IDENTIFIER = "current_download_identifier";
		/// <summary>
		/// The value is just "launchmode", with no app_ prefix as in the constant name.
		/// </summary>
		public const string SETTINGS_APP_LAUNCHMODE = "launchmode";
		public const string SETTINGS_DOC_BASE_ADDRESS = "documents_base_address";
		public const string SETTINGS_LAST_BACKGROUND_UPDATE_CHECK = "last_background_update_check_timestamp";
		// New full data release notification
		public const string SETTINGS_SENT_FULLDATA_RELEASE_NOTIFICATION_BY_RELEASEVERSION = "sent_notification_for_release_version";
		public const string SETTINGS_SENT_FULLDATA_RELEASE_NOTIFICATION_BY_DATABASEVERSION = "sent_notification_for_database_version";
		public const string SETTINGS_SENT_FULLDATA_RELEASE_TIMESTAMP = "sent_notification_fulldata_release_timestamp";
		#endregion

		#region fennozo xml service settings
		// Fennozo Xml service constants
		public const string DEFAULT_NAMESPACE = "http://schemas.vendor.example/service";
		#endregion

		#region Demo licence definition
		// Demo licencecode
		public const string DEMO_LICENCECODE = "99999954";
		#endregion

		#region OS setting
		// Operating systems
		public const string ANDROID = "android";
		public const string IOS = "ios";
		public const string UWP = "uwp";
		public const string WINDOWS = "win";

		#endregion

		#region Graphic product types
		/// <summary>
		/// Lower-case product type tokens, where "all" stands beside the two specific types in the
		/// same set of values.
		/// </summary>
		public const string PRODUCTTYPE_ALL = "all";
		public const string PRODUCTTYPE_ROADASSIST = "roadassist";
		public const string PRODUCTTYPE_FIRESERVICE = "fireservice";
		#endregion

		#region Update management
		/// <summary>
		/// Two lower-case reason values for an update file, compared as text.
		/// </summary>
		public const string UPDATEFILE_REASON_NEW = "new";
		public const string UPDATEFILE_REASON_MODIFIED = "modified";
		#endregion

		#region Message string constants
		// UpdateDB
		public const string MSG_UPDATEDB = "UpdateDB";
		/// <summary>
		/// Message tokens are compared by value, so every message needs a distinct string, and
		/// those in this region are all distinct.
		/// </summary>
		public const string MSG_UPDATEDB_PAGE_STACK = "UpdateDBPageStack";
		public const string MSG_RESET_VIEW = "ResetView";
		/// <summary>
		/// The value reads "ProcessUriActivation", unlike the constant name, so look up the value
		/// when tracing a message.
		/// </summary>
		public const string MSG_URI_ACTIVATION = "ProcessUriActivation";
		public const string MSG_EXTERNAL_ACTION = "ProcessExternalAction";
		public const string MSG_SAVE_DATA = "SaveData";
		public const string MSG_CANCEL_DOWNLOAD = "CancelDownload";
		public const string MSG_OCR_PIC_TAKEN = "OcrPictureTaken";
		public const string MSG_OCR_PIC_CANCELLED = "OcrPictureCancelled";
		public const string MSG_SCAN_RESULT_RECEIVED = "ScanResultReceived";
		#endregion

		#region File types
		/// <summary>
		/// Extensions include the leading dot, the same form Path.GetExtension returns:
		/// Path.GetExtension("a.pdf") is ".pdf". That method keeps case, so "A.PDF" gives ".PDF",
		/// which matches only in a case-insensitive comparison.
		/// </summary>
		public const string FILE_TYPE_EXT_PDF = ".pdf";
		public const string FILE_TYPE_EXT_TXT = ".txt";
		public const string FILE_TYPE_EXT_LNK = ".lnk";
		#endregion

		#region Uri definition 
		// Uri for triggering actions from a browser and U2F activation.
		public const string URI_QUALARA_APP = "fennozo.qualara";
		// Host for these usages.
		public const string URI_QUALARA_APP_HOST = "app.rescueportal.example";
		public const string URI_QUALARA_APP_SCHEME = "https";
		// Absolute path arguments for functions
		// Trigger startview
		public const string URI_ABS_PATH_STARTVIEW = "startview";
		// U2F activation service
		public const string URI_ABS_PATH_SUBSCRIPTION = "subscription";
		// URI arguments
		// Navigation pages
		public const string NAVPAGE_LICENSEPLATE = "numberplate";
		public const string NAVPAGE_VINCODE = "vincode";
		public const string NAVPAGE_RESCUESHEET = "rescuesheet";
		public const string NAVPAGE_DC_RESULTS = "dcresults";
		public const string NAVPAGE_UPD_MGMT = "updatemgmt";
		// Main navigation parameter
		public const string URI_PARAM_PAGE = "page";
		// Clear navigation history parameter
		public const string URI_PARAM_CLEAR_STACK = "clear";
		// URI arguments for vehicle identification
		public const string URI_PARAM_REGNR = "regnr";
		public const string URI_PARAM_VIN = "vin";
		public const string URI_PARAM_COUNTRY = "country";
		public const string URI_PARAM_FUEL_TYPE = "fuel_type";
		/// <summary>
		/// The key is just "weight", and the unit in kilograms appears only in the constant name,
		/// not in the URI.
		/// </summary>
		public const string URI_PARAM_WEIGHT_IN_KG = "weight";
		/// <summary>
		/// The URI key is "state", while the stored settings key for the same idea is "usa_state",
		/// so the two must not be interchanged.
		/// </summary>
		public const string URI_PARAM_USA_STATE = "state";
		public const string URI_PARAM_CHE_COLOR = "color";
		/// <summary>
		/// The key "id" is generic, so it carries the rescue sheet ID only where this parameter is
		/// read.
		/// </summary>
		public const string URI_PARAM_RESCUESHEET_ID = "id";
		// rescuesheet viewer
		public const string URI_PARAM_VEHICLE_TYPE = "vehicle_type";
		// Activation service URI parameters, Demo NOT supported
		// Actions subscription, activation, reset and update (Online license check)
		// Activate /subscription?action=activate&license_code=license_code&organisation=organisation_name
		// Renew /subscription?action=renew&license_code=license_code&organisation=organisation_name
		// Reset /subscription?action=reset&license_code=license_code
		// offline /subscription?action=activate&license_code=license_code&organisation=organisation_name&offline
		// Update /subscription?action=update&license_code=license_code&force
		public const string URI_PARAM_SUBSCR_ACTION = "action";
		public const string URI_PARAM_SUBSCR_LICENSE_CODE = "license_code";
		public const string URI_PARAM_SUBSCR_ORG_NAME = "organisation";
		/// <summary>
		/// In the query forms shown above, "force" appears as a bare flag with no "=value", so it
		/// signals by being present rather than by a value.
		/// </summary>
		public const string URI_PARAM_SUBSCR_FORCE_LICENSE = "force";
		// Parameter values activation service
		public const string URI_PARAM_VALUE_SUBSCR_ACTIVATE = "activate";
		public const string URI_PARAM_VALUE_SUBSCR_RENEW = "renew";
		public const string URI_PARAM_VALUE_SUBSCR_RESET = "reset";
		#endregion

		#region Filename definition
		/// <summary>
		/// Plain JSON file names with no folder part, so they depend on whichever base folder they
		/// are combined with.
		/// </summary>
		public const string MDM_AUTHENTICATION_INFO_FILE = "mdm_authentication_info.json";
		public const string LAUNCH_OPTION_FILE = "launch_option_file.json";
		public const string DATACONFIGFILE = "dataConfig.json";
		public const string APPCONFIGFILE = "appConfig.json";
		/// <summary>
		/// A format for String.Format, so String.Format(UPDATE_LIST, 3) gives "update_list_3.xml".
		/// </summary>
		public const string UPDATE_LIST = "update_list_{0:G}.xml";
		#endregion

		#region Definition type vehicle information
		// OEM icon
		public const string OEM = "OEM";
		// Assist icon
		public const string ASS = "ASS";
		// Agriculture icon
		public const string AGA = "AGA";
		#endregion

		#region Date format constants
		/// <summary>
		/// Twelve three-letter lower-case month tokens in calendar order, jan to dec. Input such as
		/// "Mar" matches ABBR_MAR only after lower-casing or with a case-insensitive comparison.
		/// </summary>
		public const string ABBR_JAN = "jan";
		public const string ABBR_FEB = "feb";
		public const string ABBR_MAR = "mar";
		public const string ABBR_APR = "apr";
		public const string ABBR_MAY = "may";
		public const string ABBR_JUN = "jun";
		public const string ABBR_JUL = "jul";
		public const string ABBR_AUG = "aug";
		public const string ABBR_SEP = "sep";
		public const string ABBR_OCT = "oct";
		public const string ABBR_NOV = "nov";
		public const string ABBR_DEC = "dec";
		#endregion
		#region Locale information
		/// <summary>
		/// Two-letter language codes that match the language part of the CULTUREINFO values above,
		/// so "de-DE" starts with TWO_ISO_GERMAN "de". English has no entry here.
		/// </summary>
		public const string TWO_ISO_GERMAN = "de";
		public const string TWO_ISO_DUTCH = "nl";
		public const string TWO_ISO_FRENCH = "fr";
		public const string TWO_ISO_SPANISH = "es";
		public const string TWO_ISO_PORTUGUESE = "pt";
		public const string TWO_ISO_ITALIAN = "it";
		public const string TWO_ISO_POLISH = "pl";
		public const string TWO_ISO_CZECH = "cs";
		public const string TWO_ISO_SWEDISH = "sv";
		public const string TWO_ISO_DANISH = "da";
		/// <summary>
		/// Norwegian is "nn", the same language part as LANG_CULTUREINFO_NOR "nn-NO".
		/// </summary>
		public const string TWO_ISO_NORWEGIAN = "nn";
		public const string TWO_ISO_FINNISH = "fi";
		public const string TWO_ISO_HUNGARIAN = "hu";
		public const string TWO_ISO_CROATIAN = "hr";
		public const string TWO_ISO_HEBREW = "he";
		public const string TWO_ISO_SLOVENIAN = "sl";
		public const string TWO_ISO_RUSSIAN = "ru";
		public const string TWO_ISO_ARABIC = "ar";
		public const string TWO_ISO_UKRAINIAN = "uk";

		// MS LocIDs for individual country definition
		public const int LCID_AUSTRALIA = 12;
		public const int LCID_BELGIUM = 21;
		public const int LCID_CANADA = 39;
		public const int LCID_DENMARK = 61;
		public const int LCID_GERMANY = 94;
		public const int LCID_LIECHTENSTEIN = 145;
		public const int LCID_NORWAY = 177;
		public const int LCID_NEW_ZEALAND = 183;
		public const int LCID_SOUTH_AFRICA = 209;
		public const int LCID_SWEDEN = 221;
		public const int LCID_SWITZERLAND = 223;
		public const int LCID_UNITED_ARAB_EMIRATES = 224;
		public const int LCID_UK = 242;
		public const int LCID_USA = 244;
		#endregion
	}
}
