/*
 * Model for an app update check. The constructor sets empty strings and no available update, so a
 * new instance holds no null strings.
 */
namespace com.fennozo.DrasaZo.Models
{
    class AppUpdateCheckResult : IAppUpdateCheckResult
    {
        public AppUpdateCheckResult()
        {
            AppUpdateVersion = string.Empty;
            DownloadInfoUrl = string.Empty;
            UpdateAvailable = false;
        }
        public string AppUpdateVersion { get; set; }
        public string DownloadInfoUrl { get; set; }
        public bool UpdateAvailable { get; set; }
    }
}
