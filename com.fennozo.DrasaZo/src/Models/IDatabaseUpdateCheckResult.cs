/*
 * Update check result for the database: versions for the database, the first update and the data
 * release, three related file models, and flags for final and initial updates.
 */
namespace com.fennozo.DrasaZo.Models
{
    public interface IDatabaseUpdateCheckResult : IUpdateCheckResult
    {
        string DBVersion { get; set; }
        string FirstUpdateVersion { get; set; }
        string DataReleaseVersion { get; set; }
        DatabaseSelectionFile DatabaseSelectionFile { get; set; }
        DatabaseInfoFile DatabaseInfoFile { get; set; }
        InitialDataFile InitialDataFile { get; set; }
        bool FinalUpdate { get; set; }
        bool IsInitial { get; set; }
    }
}
