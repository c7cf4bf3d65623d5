/*
 * Mutable user name and password pair held by the extranet HTTP client.
 */
namespace QUALARA.Mobile.App.Apis.ExtranetService.Http
{
    public interface IUserAuthentication
    {
        string UserName { get; set; }
        string Password { get; set; }
    }
}
