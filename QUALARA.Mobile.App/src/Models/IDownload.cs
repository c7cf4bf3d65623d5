using QUALARA.Mobile.App.Apis.Download.Models;
using QUALARA.Mobile.App.Models.Enums;

namespace QUALARA.Mobile.App.Models;

/// <summary>
/// Represent a files downloader and extractor
/// </summary>
public interface IDownload
{
    /// <summary>
    /// Extract a relevant data from the given file (database, offline tool, etc..)
    /// </summary>
    /// <param name="fileToExtract">The file name to extract (OBB - SWG etc..)</param>
    /// <param name="progressStatus">Callback object to get updates about the extraction progress</param>
    /// <param name="destLocation">destination folder to extract files into</param>
    /// <returns>success state code</returns>
    Task<int> ExtractFromDownload(IFile fileToExtract, IProgress<string> progressStatus,
        CancellationToken token, QUALARAStorageLocation destLocation = QUALARAStorageLocation.QUALARA_STORAGEFOLDER_DATA);

    /// <summary>
    /// Gets all file from ext storage.
    /// </summary>
    /// <param name="processList">files to process.</param>
    /// <param name="removeSource">if set to <c>true</c> remove source files from external storage.</param>
    /// <param name="progress">progress of the process</param>
    /// <returns>the number of files copied</returns>
    Task<int> GetFilesFromExtStorage(List<UpdateFile> processList, bool removeSource,
        IProgress<double>? progress);

    /// <summary>
    /// Trys to process update silently
    /// at appearing
    /// after closing
    /// </summary>
    bool TrySilentProcessing();
}
