/*
 * Keeps the log and exception text used across the update code in one place, along with two
 * numeric limits and a date format. Templates with numbered placeholders such as {0:G} can go
 * either to the logger's message-template arguments, as Extract does with OPEN_ZIP_ARCHIVE and
 * EXTRACTING_ZIP_ARCHIVE, or through string.Format, as Extract does with DIR_NOT_FOUND. Plain
 * strings such as FILE_NOT_FOUND are passed unchanged.
 */
namespace QUALARA.Fennozo.Facade;

/// <summary>
/// Public Constants.
/// </summary>
public class Constants
{
    // logmessages
    public const string INITIALISING_NEW_INSTANCE = "Initialising new instance";
    public const string CHECK_FOR_NEW_DB_UPDATES = "Check if a new database update is available";
    /// <summary>
    /// The G specifier prints the value in its general form, so a path string appears as it is.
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
    /// The d specifier needs an integral argument: a count of 3 prints "Download 3 file(s)".
    /// </summary>
    public const string DOWNLOAD_DATA = "Download {0:d} file(s)";
    public const string NOTHING_TO_DOWNLOAD = "Nothing to download";
    public const string ALL_DOWNLOADS_FINISHED = "All downloads are finished";
    public const string FILE_NOT_FOUND = "File not found";
    /// <summary>
    /// Extract fills this with string.Format and puts it in a DirectoryNotFoundException, so the
    /// path ends up in the exception message rather than as a logging argument.
    /// </summary>
    public const string DIR_NOT_FOUND = "Directory not found {0:G}";
    public const string OPEN_ZIP_ARCHIVE = "Open ZIP-archive: {0:G}";
    public const string NO_ENTRIES_FOUND_EMPTY_ZIP_ARCHIVE = "No entries found in ZIP-archive. ZIP-archive is empty";
    /// <summary>
    /// Extract passes the entry name and the destination folder here, not the combined target path
    /// it writes to.
    /// </summary>
    public const string EXTRACTING_ZIP_ARCHIVE = "Extracting ZIP-archive entry {0:G} to {1:G}";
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
    /// Both placeholders use G, so byte counts print as plain integers with no grouping separators.
    /// </summary>
    public const string TOTAL_BYTES_NEEDED_FREE_SPACE = "Total bytes needed: {0:G}; available free space: {1:G}";
    public const string CHECK_SCHEDULED_TIME_FITS = "Check if current time {0:G} fit in update scheduler";
    public const string CHECK_SCHEDULED_TIME_INFO = "Download and install update between {0:G} and {1:G}";
    public const string IS_NEW_DBUPDATE_AVAILABLE = "Is new database-update available: {0:G}";
    public const string CANCEL_BACKGROUND_UPDATE_PROCESS = "Cancelling background update process";
    public const string SUCCESSFULLY_RETRIEVED_QUALARA_UPDATE_CHECK_RESULT = "Successfully retrieved QUALARA Update config info";
    public const string SUCCESSFULLY_RETRIEVED_LIST_OF_AVAILABLE_DOWNLOADS = "Successfully retrieved list of available updates";
    public const short MAX_UPDATE_HISTORY = 5;
    public const int MAX_UPDATE_DOWNLOAD = 3000; // 3000

    /// <summary>
    /// Uppercase HH gives a 24-hour clock, and MM is the month while mm is minutes. The
    /// fixed-width, most-significant-first layout makes these strings sort as text in time order.
    /// </summary>
    public const string DATE_FORMAT_SETTINGS = "yyyy-MM-dd HH:mm:ss";
}
