/*
 * Read-only credentials; DefaultHttpClient uses them only when the object is a
 * BasicUserAuthentication.
 */
using QUALARA.Mobile.App.Apis.ConfigService.Http;
using System.Net.Http;

namespace QUALARA.Mobile.App.Apis.ConfigService.Http
{
    public interface IUserAuthentication
    {
        string UserName { get; }
        string Password { get; }
    }
}
