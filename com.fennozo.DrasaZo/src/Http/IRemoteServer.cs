/*
 * Server endpoint description: address, optional port and credentials.
 */
namespace com.fennozo.DrasaZo.Http
{
    internal interface IRemoteServer
    {
        string Address { get; }
        uint? Port { get; }
        IUserAuthentication Authentication { get; }
    }
}
