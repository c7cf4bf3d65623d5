/*
 * Mutable user name and password pair carried by IRemoteServer.
 */
namespace QUALARA.Fennozo.VRS.Http
{
    internal interface IUserAuthentication
    {
        string UserName { get; set; }
        string Password { get; set; }
    }
}
