/*
 * Credential pair; DefaultHttpClient only uses BasicUserAuthentication instances.
 */
namespace QUALARA.Fennozo.UpdateService.Api.Http
{
    public interface IUserAuthentication
    {
        string UserName { get; set; }
        string Password { get; set; }
    }
}
