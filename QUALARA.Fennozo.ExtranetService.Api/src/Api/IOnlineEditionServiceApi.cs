using QUALARA.Fennozo.ExtranetService.Api.Models;
using QUALARA.Fennozo.ExtranetService.Api.Models.Builders;
using QUALARA.Fennozo.ExtranetService.Api.Models.Reply;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.ExtranetService.Api.Api
{
    /// <summary>
    /// Online edition calls take service credentials per call and return the parsed replies.
    /// </summary>
    public interface IOnlineEditionServiceApi
    {
        /// <summary>
        /// For online edition product authentication.
        /// </summary>
        /// <returns></returns>
        Task<AuthenticationReply> AuthenticateAsync(string serviceUser, string servicePassword, OnlineEditionRequest accountInfo);
        /// <summary>
        /// For online edition password change.
        /// </summary>
        /// <returns></returns>
        Task<ChangePasswordReply> ChangePasswordAsync(string serviceUser, string servicePassword, OnlineEditionRequest changePasswordInfo);
        /// <summary>
        /// For retrieve password setup info for password change process. 
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <param name="accountInfo"></param>
        /// <returns></returns>
        Task<PasswordInfoReply> RetrievePasswordInfoAsync(string username, string password, OnlineEditionRequest accountInfo);
    }
}
