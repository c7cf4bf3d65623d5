namespace QUALARA.Mobile.App.DataAccess.Enums;

/// <summary>
/// Data Access Type identifier
/// </summary>
public enum QUALARADataAccessType
{
    /// <summary>
    /// Using database file from local storage
    /// </summary>
    LOCAL_DATABASE,

    /// <summary>
    /// Using online API service to get data from online database
    /// </summary>
    REMOTE_DATABASE,
}
