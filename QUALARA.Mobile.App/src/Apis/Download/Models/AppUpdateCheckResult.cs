namespace QUALARA.Mobile.App.Apis.Download.Models
{
    /// <summary>
    /// App update check result.
    /// </summary>
    class AppUpdateCheckResult : IAppUpdateCheckResult
    {
        /// <summary>
        /// AppUpdateCheckResult constructor.
        /// </summary>
        public AppUpdateCheckResult()
        {
            // Defaults are empty strings rather than null, so callers can read a "no update"
            // result without null checks.
            AppUpdateVersion = string.Empty;
            DownloadInfoUrl = string.Empty;
            UpdateAvailable = false;
        }

        /// <summary>
        /// Gets or sets the app update version.
        /// </summary>
        /// <value>The app version.</value>
        public string AppUpdateVersion { get; set; }

        /// <summary>
        /// Gets or sets the download info URL.
        /// </summary>
        /// <value>The download info URL.</value>
        public string DownloadInfoUrl { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="T:Models.AppUpdateCheckResult"/> update available.
        /// </summary>
        /// <value><c>true</c> if update available; otherwise, <c>false</c>.</value>
        public bool UpdateAvailable { get; set; }
    }
}
