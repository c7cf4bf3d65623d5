/*
 * Mutable user name and password pair for the update service.
 */
namespace QUALARA.Mobile.App.Apis.UpdateService.Http
{
    public interface IUserAuthentication
    {
        string UserName { get; set; }
        string Password { get; set; }
    }
}
