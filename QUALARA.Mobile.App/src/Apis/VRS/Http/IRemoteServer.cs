namespace QUALARA.Mobile.App.Apis.VRS.Http;

/// <summary>
/// Describes the remote endpoint a VRS client connects to. When Port is null, no explicit port is
/// given, so the scheme's default applies.
/// </summary>
internal interface IRemoteServer
{
    /// <summary>
    ///     Gets the remote server address for example: http://www.example.exames, https://www.example.exames
    /// </summary>
    string Address { get; }

    /// <summary>
    ///     Gets the remote server port value to be used.
    /// </summary>
    uint? Port { get; }

    /// <summary>
    ///     Gets the user authentication to be used.
    /// </summary>
    IUserAuthentication Authentication { get; }
}
