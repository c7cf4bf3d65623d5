/*
 * Holds the fixed text of log and error messages for the database and data update steps as public
 * constants, with a few numeric limits and a date format. Several messages are composite format
 * strings whose {0} and {1} placeholders are filled by string.Format or by a logger call with
 * arguments, as Extract does for DIR_NOT_FOUND, OPEN_ZIP_ARCHIVE and EXTRACTING_ZIP_ARCHIVE.
 * Because these are const, each value is copied into every assembly that uses it at build time, so
 * a changed value only takes effect in callers once they are rebuilt.
 */
namespace QUALARA.Fennozo.Facade
{
	public class Constants
	{
		#region general 
		/// <summary>
		/// Logged by constructors such as Extract's when an object is created.
		/// </summary>
		public const string INITIALISING_NEW_INSTANCE = "Initialising new instance";
		#endregion
		#region DatabaseInstaller

		public const string CHECK_FOR_NEW_DB_UPDATES = "Check if a new database update is available";
		/// <summary>
		/// With a string argument the :G specifier has no effect, since string is not IFormattable;
		/// it only matters for formattable values such as numbers.
		/// </summary>
		public const string DATABASE_FOUND = "Database found at location: {0:G}";
		public const string RETRIEVE_DB_VERSION = "Retrieve database-version";
		public const string COULDNOT_RETRIEVE_DB_VERSION = "Could not determine database-version. Stop excuting";
		public const string RETRIEVED_DB_VERSION = "Retrieved database-version: {0:G}";
		public const string CHECK_FOR_AVAILABLE_DATABASE_UPDATE = "Check for available database updates";
		public const string SUCCESSFULLY_RETRIEVED_DB_CHECK_RESULT = "Successfully retrieved database check result";
		public const string SUCCESSFULLY_RETRIEVED_DATA_CONFIG = "Successfully retrieved dataconfig";
		public const string CHECK_FOR_DATABASE_UPDATE_FAILED = "Check for database-update failed";
		/// <summary>
		/// The :d specifier needs an integral argument such as a file count; a floating-point value
		/// with it makes formatting throw FormatException.
		/// </summary>
		public const string DOWNLOAD_DATA = "Download {0:d} file(s)";
		public const string NOTHING_TO_DOWNLOAD = "Nothing to download";
		public const string ALL_DOWNLOADS_FINISHED = "All downloads are finished";
		public const string FILE_NOT_FOUND = "File not found";
		/// <summary>
		/// Extract formats this with the missing destination as argument 0 and puts the result in a
		/// DirectoryNotFoundException.
		/// </summary>
		public const string DIR_NOT_FOUND = "Directory not found {0:G}";
		public const string OPEN_ZIP_ARCHIVE = "Open ZIP-archive: {0:G}";
		public const string NO_ENTRIES_FOUND_EMPTY_ZIP_ARCHIVE = "No entries found in ZIP-archive. ZIP-archive is empty";
		/// <summary>
		/// Argument 0 is the entry name and argument 1 the destination folder, in the order Extract
		/// passes them.
		/// </summary>
		public const string EXTRACTING_ZIP_ARCHIVE = "Extracting ZIP-archive entry {0:G} to {1:G}";

		//Vehicle updates
		public const string GATHER_UPDATE_FILES = "Gather update file(s) to download";
		public const string GET_CURRENT_VEHICLE_FILE_LIST = "Get current vehicle filelist";
		public const string GET_UPDATE_VEHICLE_FILE_LIST = "Get update vehicle filelist";
		public const string COMPARE_VEHICLE_FILELISTS = "Compare vehicles";
		public const string NR_OF_NEW_FILES = "Number of new vehicle files: {0:d}";
		public const string NR_OF_UPDATED_FILES = "Number of updated vehicle files: {0:d}";
		public const string NR_OF_TOTAL_FILES = "Number of total vehicle files to download: {0:d}";

		public const string INSTALL_DOWNLOADED_UPDATES = "Install updates";
		public const string COPY_INSTALL_UPDATE_FILE = "Copy {0:G} to {1:G}";

		public const string DELETE_DOWNLOADED_UPDATES = "Cleanup downloaded files";
		public const string DELETE_UPDATE_FILE = "Delete {0:G}";

		public const string CHECK_MISSING_INFO_FILES = "Checking for missing update info files";
		public const string MISSING_INFO_FILE = "Missing info file: {0:G}";

		public const string RUNNING_UPDATE_PROCESS = "Running update process";
		public const string CURRENTLY_NO_UPDATE_PROCESS_RUNNING = "Currently no (background) data-update process is running";
		public const string CURRENT_UPDATE_PROCESS_RUNNING = "Currently a (background) data-update process is already running";
		public const string START_DOWNLOAD = "Start download";
		public const string EXTRACT_ARCHIVE = "Extract archive";
		public const string CREATE_OUTPUT_FOLDER = "Outputfolder {0:G} does not exist, create it first";
		public const string CHECK_UPDATE_FITS_DEVICE = "Check if update fits on device";
		/// <summary>
		/// Both placeholders use :G, so numeric byte counts come out in general format without
		/// group separators.
		/// </summary>
		public const string TOTAL_BYTES_NEEDED_FREE_SPACE = "Total bytes needed: {0:G}; available free space: {1:G}";
		public const string CHECK_SCHEDULED_TIME_FITS = "Check if current time {0:G} fit in update scheduler";
		public const string CHECK_SCHEDULED_TIME_INFO = "Download and install update between {0:G} and {1:G}";
		public const string IS_NEW_DBUPDATE_AVAILABLE = "Is new database-update available: {0:G}";
		public const string CANCEL_BACKGROUND_UPDATE_PROCESS = "Cancelling background update process";
		#endregion


		//-----------------------------------------------------------------
		// QUALARA Update
		public const string SUCCESSFULLY_RETRIEVED_QUALARA_UPDATE_CHECK_RESULT = "Successfully retrieved QUALARA Update config info";
		public const string SUCCESSFULLY_RETRIEVED_LIST_OF_AVAILABLE_DOWNLOADS = "Successfully retrieved list of available updates";

		public const short MAX_UPDATE_HISTORY = 5;

		//Used to limit the batchsize of updates we are (down)loading. Application will get stucked
		//while (down)loading huge bulk
		public const int MAX_UPDATE_DOWNLOAD = 3000;

		/// <summary>
		/// The pattern uses 24-hour HH and has no fraction or time-zone part, so a time written
		/// with it keeps whole seconds only and no offset.
		/// </summary>
		public const string DATE_FORMAT_SETTINGS = "yyyy-MM-dd HH:mm:ss";
	}
}
