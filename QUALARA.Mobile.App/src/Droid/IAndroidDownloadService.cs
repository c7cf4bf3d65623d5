using Android.App;
using Android.Content;
using Android.OS;
using Android.Webkit;
using AndroidX.Core.Content;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Fennozo.Logging;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.ApplicationModel;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace QUALARA.Mobile.App.Droid;
/// <summary>
/// Android specific download service
/// </summary>
public interface IAndroidDownloadService : IDownloadService
{
    /// <summary>
    /// Initialize the service by defining a number of properties
    /// </summary>
    void Initialize(string destinationFolder, bool allowMobileConnection, bool cleanPendingDownloads, bool isRunFromBackground = false);
}
