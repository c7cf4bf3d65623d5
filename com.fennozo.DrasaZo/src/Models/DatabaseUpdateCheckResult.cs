/*
 * Public result of a database update check. It carries version strings, an availability flag,
 * optional selection, info and initial-data file descriptors, and two flags that start as false.
 */
using Newtonsoft.Json;

namespace com.fennozo.DrasaZo.Models
{
    public class DatabaseUpdateCheckResult : IDatabaseUpdateCheckResult
    {
        public string DBVersion { get; set; }
        public string FirstUpdateVersion { get; set; }
        public string DataReleaseVersion { get; set; }
        public bool UpdateAvailable { get; set; }

        public DatabaseSelectionFile DatabaseSelectionFile { get; set; }
        public DatabaseInfoFile DatabaseInfoFile { get; set; }

        public InitialDataFile InitialDataFile { get; set; }

        public bool FinalUpdate { get; set; } = false;
        public bool IsInitial { get; set; } = false;
    }
}
