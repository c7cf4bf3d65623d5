namespace QUALARA.Fennozo.Facade;

using System.IO.Compression;
using Microsoft.Extensions.Logging;

/// <summary>
/// Extract funcions.
/// </summary>
public class Extract
{
    /// <summary>
    /// The logger is resolved from the running MAUI app's service provider, so Extract can only be
    /// created once the app has started.
    /// </summary>
    private ILogger _logger = IPlatformApplication.Current.Services.GetRequiredService<ILogger<Extract>>();
    
    /// <summary>
    /// Initializes a new instance of the <see cref="Extract"/> class.
    /// </summary>
    public Extract()
    {
        this._logger.LogInformation(Constants.INITIALISING_NEW_INSTANCE);
    }

    /// <summary>
    /// Extract ZIP-archive.
    /// </summary>
    /// <param name="fileToExtract">Filename to extract.</param>
    /// <param name="destination">Destination where ZIP-achrive will be extracted.</param>
    /// <returns>Enumerable list containg the fill path of the extracted files in the extact destination.</returns>
    public IEnumerable<string> ExtractFromDataFile(string fileToExtract, string destination)
    {
        // Validation runs before any file is opened, so a bad argument never leaves partial
        // output.
        IList<string>? updateFiles = null;

        // Check if the file is not null or empty.
        if (string.IsNullOrWhiteSpace(fileToExtract))
        {
            throw new ArgumentNullException("fileToExtract");
        }

        // Check if the specified destination has been supplied.
        if (string.IsNullOrWhiteSpace(destination))
        {
            throw new ArgumentNullException("destination");
        }

        // Check if the file actually exists.
        if (!File.Exists(fileToExtract))
        {
            throw new FileNotFoundException(Constants.FILE_NOT_FOUND, fileToExtract);
        }

        // Check if the directory actually exists.
        if (!Directory.Exists(destination))
        {
            throw new DirectoryNotFoundException(string.Format(Constants.DIR_NOT_FOUND, destination));
        }

        this._logger.LogInformation($"{Constants.EXTRACT_ARCHIVE} {fileToExtract} to {destination}");
        updateFiles = new List<string>();

        // Open the ZIP-archive and try to extract to destination.
        using (ZipArchive archive = ZipFile.OpenRead(fileToExtract))
        {
            this._logger.LogInformation(Constants.OPEN_ZIP_ARCHIVE, fileToExtract);

            // Check if the ZIP-archive is not empty.
            if (archive.Entries.Count == 0)
            {
                this._logger.LogWarning(Constants.NO_ENTRIES_FOUND_EMPTY_ZIP_ARCHIVE);
            }

            // An empty archive only logs a warning and returns an empty list.
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                // Only entry.Name is used, so folder structure inside the archive is flattened;
                // entries with the same name in different folders overwrite each other, and folder
                // entries have an empty Name.
                if (string.IsNullOrEmpty(entry.Name))
                {
                    continue;
                }

                string path = Path.Combine(destination, entry.Name);

                // Extract current entry to path location.
                this._logger.LogInformation(Constants.EXTRACTING_ZIP_ARCHIVE, entry.Name, destination);
                // The true argument overwrites existing files in the destination.
                entry.ExtractToFile(path, true);
                updateFiles.Add(path);
            }
        }

        // The list follows archive entry order and can hold the same path twice when names repeat.
        return updateFiles;
    }
}
