namespace QUALARA.Mobile.App.Models.Enums
{
    /// <summary>
    /// Errors of the licence renewal and pre-configuration steps that are logged and reported, not returned.
    /// </summary>
    public enum BackupErrors
    {
        PreconfigNotAvailable = 22001,
        AutoRenewalFailed,
        FailedToSaveSubscriptionInfo,
        FailedToUpdateExtranet
    }
}
