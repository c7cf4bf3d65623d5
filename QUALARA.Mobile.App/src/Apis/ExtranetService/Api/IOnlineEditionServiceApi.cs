/*
 * Declares three online-edition calls: authentication, password change and password-info lookup.
 * Each takes a user name and password pair plus an OnlineEditionRequest, the type the request
 * builders produce, and returns its own reply model.
 */
using QUALARA.Mobile.App.Apis.ExtranetService.Models;
using QUALARA.Mobile.App.Apis.ExtranetService.Models.Reply;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Apis.ExtranetService.Api
{
    public interface IOnlineEditionServiceApi
    {
        Task<AuthenticationReply> AuthenticateAsync(string serviceUser, string servicePassword, OnlineEditionRequest accountInfo);
        Task<ChangePasswordReply> ChangePasswordAsync(string serviceUser, string servicePassword, OnlineEditionRequest changePasswordInfo);
        Task<PasswordInfoReply> RetrievePasswordInfoAsync(string username, string password, OnlineEditionRequest accountInfo);
    }
}
