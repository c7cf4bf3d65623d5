/*
 * Contract for a downloader of UpdateFile items, set up through Initialize and then driven one
 * file at a time with a cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using com.fennozo.DrasaZo.Models;

namespace QUALARA.Mobile.App.Interfaces
{
    /// <summary>
    /// Downloads update files one at a time into the temp folder.
    /// </summary>
    public interface IDownloadService
    {
        /// <summary>
        /// Only the base address is required; the folder, credentials and proxy default to empty
        /// strings, and allowMobileConnection defaults to false.
        /// </summary>
        void Initialize(string baseUri, string destinationFolder = "", bool allowMobileConnection = false,
            string authName = "", string authPassword = "", string proxyName = "", string proxyPassword = "");

        Task StartDownloadAsync(UpdateFile downloadFile, CancellationToken token, bool isInitialDownload);

        double Query(UpdateFile downloadFile);

        void Cancel();

        void Clean();

        void ClearTempFolder(IEnumerable<string> fileNames);
    }
}
