namespace QUALARA.Fennozo.Facade;

/// <summary>
/// Full data release check results.
/// </summary>
public class FullDataReleaseCheckResult
{
    /// <summary>
    /// Is new full data import available.
    /// </summary>
    public bool IsNewFullDataReleaseAvailable { get; set; } = false;

    /// <summary>
    /// Get the database version of the database becomming available.
    /// </summary>
    public string FullDataReleaseVersion { get; set; } = string.Empty;

    /// <summary>
    /// Get the database version from the database.
    /// </summary>
    public string FullDataDatabaseVersion { get; set; } = string.Empty;
}
