/*
 * Internal mutable user name and password pair for this library.
 */
namespace com.fennozo.DrasaZo.Http
{
    internal interface IUserAuthentication
    {
        string UserName { get; set; }
        string Password { get; set; }
    }
}
