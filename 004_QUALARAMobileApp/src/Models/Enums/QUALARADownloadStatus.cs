namespace QUALARA.Mobile.App.Models.Enums
{
    /// <summary>
    /// Values start at 1, so a default of 0 matches no download state.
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
