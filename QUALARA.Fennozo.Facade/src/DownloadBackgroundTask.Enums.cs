/*
 * Lists what a background download fetches and how an update attempt ended, with a failure reason;
 * Undefined is zero, the default, in both result enums.
 */
namespace QUALARA.Fennozo.Facade
{

    public enum DownloadType
    {
        DB,
        CRSFILES
    }

    public enum UpdateResult
    {
        Undefined,

        NoUpdateAvailable,
        NotFitIntoScheduleWindow,
        UpdateFailed,
        UpdateSuccessful,
        UpdateAlreadyStarted,
        UpdateAvailable,
        UpdateCancelledByUser,
        UpdateWaitingToBeInstalled,

    }

    public enum UpdateFailedReason
    {
        Undefined,
        NotEnoughFreeSpace,
        NoConnection
    }
}
