namespace QUALARA.Mobile.App.Models.Enums
{
    /// <summary>
    /// The download states start at 1; a default of 0 is IS_UNKNOWN.
    /// </summary>
    public enum QUALARADownloadStatus
    {
        IS_UNKNOWN = 0,
        DOWNLOAD_EMPTY = 1,
        DOWNLOAD_IN_PROGRESS = 2,
        DOWNLOAD_READY = 3,
        DOWNLOAD_PROCESSING = 4,
        DOWNLOAD_INSTALLED = 5,
        DOWNLOAD_CANCELED = 6
    }
}
