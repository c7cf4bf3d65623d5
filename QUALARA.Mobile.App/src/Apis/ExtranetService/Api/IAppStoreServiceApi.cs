/*
 * Declares authentication for an app-store account, with or without a separate user name and
 * password, returning a bool.
 */
using QUALARA.Mobile.App.Apis.ExtranetService.Models;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Apis.ExtranetService.Api
{
    public interface IAppStoreServiceApi
    {
        Task<bool> AuthenticateAsync(string username, string password, AppStoreAccountInfo appStoreAccountInfo);
        Task<bool> AuthenticateAsync(AppStoreAccountInfo appStoreAccountInfo);
    }
}
