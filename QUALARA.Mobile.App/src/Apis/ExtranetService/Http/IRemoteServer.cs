/*
 * Describes a server endpoint: address, optional port and its credentials.
 */
namespace QUALARA.Mobile.App.Apis.ExtranetService.Http
{
    internal interface IRemoteServer
    {
        string Address { get; }
        uint? Port { get; }
        IUserAuthentication Authentication { get; }
    }
}
