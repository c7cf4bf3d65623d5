using QUALARA.Fennozo.ExtranetService.Api.Models;
using QUALARA.Fennozo.ExtranetService.Api.Models.Reply;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.ExtranetService.Api.Api
{
    /// <summary>
    /// Returns true only when the service reports error code 0.
    /// </summary>
    public interface IAppStoreServiceApi
    {
        /// <summary>
        /// For product authentication.
        /// </summary>
        /// <returns></returns>
        Task<bool> AuthenticateAsync(string username, string password, AppStoreAccountInfo appStoreAccountInfo);
        /// <summary>
        /// For product authentication.
        /// No username and password needed because it is already defined in the client.
        /// </summary>
        /// <returns></returns>
        Task<bool> AuthenticateAsync(AppStoreAccountInfo appStoreAccountInfo);
    }
}
