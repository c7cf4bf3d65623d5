namespace QUALARA.Mobile.App.Apis.Download.Models
{
    /// <summary>
    /// Database update check result.
    /// </summary>
    public class DatabaseUpdateCheckResult : IDatabaseUpdateCheckResult
    {
        /// <summary>
        /// Gets or sets the database version.
        /// </summary>
        /// <value>The database version.</value>
        public string DBVersion { get; set; }


        /// <summary>
        /// Gets or sets the update version.
        /// </summary>
        /// <value>The update version.</value>
        public string FirstUpdateVersion { get; set; }

        /// <summary>
        /// Gets or sets the data release version.
        /// </summary>
        /// <value>The data release version.</value>
        public string DataReleaseVersion { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the database update available.
        /// </summary>
        /// <value><c>true</c> if the database update available; otherwise, <c>false</c>.</value>
        public bool UpdateAvailable { get; set; }

        /// <summary>
        /// Gets or sets the database selection file.
        /// </summary>
        /// <value>The database selection file.</value>
        public DatabaseSelectionFile DatabaseSelectionFile { get; set; }

        /// <summary>
        /// Gets or sets the database info file.
        /// </summary>
        /// <value>The database info file.</value>
        public DatabaseInfoFile DatabaseInfoFile { get; set; }

        /// <summary>
        /// Gets or sets the initial data file.
        /// </summary>
        /// <value>The initial data file.</value>
        public InitialDataFile InitialDataFile { get; set; }

        /// <summary>
        /// Final update indicator.
        /// </summary>
        /// <value>The final update.</value>
        public bool FinalUpdate { get; set; }

        /// <summary>
        /// Initial indicator.
        /// </summary>
        /// <value>The initial.</value>
        public bool IsInitial { get; set; }
    }
}
