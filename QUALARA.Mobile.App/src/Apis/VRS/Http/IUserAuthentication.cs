namespace QUALARA.Mobile.App.Apis.VRS.Http;

/// <summary>
/// Holds the credentials for a remote server. Both members are settable, so the values can be
/// replaced after construction.
/// </summary>
internal interface IUserAuthentication
{
    /// <summary>
    ///     Gets the user name.
    /// </summary>
    string UserName { get; set; }

    /// <summary>
    ///     Gets the user password.
    /// </summary>
    string Password { get; set; }
}
