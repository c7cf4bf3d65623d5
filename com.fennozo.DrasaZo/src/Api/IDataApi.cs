/*
 * Declares file downloads by URL or by UpdateFile that either return the bytes in memory or write
 * into an output directory, plus a size query for a URL. Every call is cancellable, and downloads
 * report progress as a double through IProgress.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using com.fennozo.DrasaZo.Models;

namespace com.fennozo.DrasaZo.Api
{
    public interface IDataApi
    {
        Task<byte[]> DownloadDataAsync(string url, CancellationToken cancellationToken, IProgress<double> progress);

        Task<long> GetSizeAsync(string url, CancellationToken cancellationToken);

        Task DownloadDataAsync(string url, string outputDirectory, CancellationToken cancellationToken, IProgress<double> progress);

        Task<byte[]> DownloadDataAsync(UpdateFile fileToDownload, CancellationToken cancellation, IProgress<double> progress);

        Task DownloadDataAsync(UpdateFile fileToDownload, string outputDirectory, CancellationToken cancellation, IProgress<double> progress);
    }
}
