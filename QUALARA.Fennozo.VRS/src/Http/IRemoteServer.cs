/*
 * Server address, optional port and optional credentials, read by the HTTP builders.
 */
namespace QUALARA.Fennozo.VRS.Http
{
    internal interface IRemoteServer
    {
        string Address { get; }
        uint? Port { get; }
        IUserAuthentication Authentication { get; }
    }
}
