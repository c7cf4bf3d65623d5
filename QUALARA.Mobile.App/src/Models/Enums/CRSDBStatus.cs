namespace QUALARA.Mobile.App.Models.Enums
{
    /// <summary>
    /// The statuses start at 1; a default of 0 is STATUS_UNKNOWN.
    /// </summary>
    public enum CRSDBStatus
    {
        STATUS_UNKNOWN = 0,
        DB_DEMO = 1,
        DB_DATA_MISSING = 2,
        DB_OLD = 3,
        DB_UPTODATE = 4
    }
}
