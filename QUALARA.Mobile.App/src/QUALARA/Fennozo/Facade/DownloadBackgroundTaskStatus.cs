namespace QUALARA.Fennozo.Facade;

/// <summary>
/// Download background task status.
/// </summary>
public class DownloadBackgroundTaskStatus
{
    /// <summary>
    /// Flag if a download data background task is already in progress.
    /// </summary>
    public bool InProgress { get; set; }
}
