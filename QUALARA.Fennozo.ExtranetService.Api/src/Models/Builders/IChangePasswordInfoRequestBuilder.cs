using QUALARA.Fennozo.ExtranetService.Api.Models;

namespace QUALARA.Fennozo.ExtranetService.Api.Models.Builders
{
    /// <summary>
    /// Fluent builder for a password change request; each setter returns the builder for chaining.
    /// </summary>
    public interface IChangePasswordInfoRequestBuilder
    {
        string GetLicenseCode();
        string GetIdentificationCode();
        /// <summary>
        /// Sets identification code. Unless the client does not define their own identification method, id field can be left as empty. 
        /// </summary>
        /// <param name="id">Defines client's own identification.</param>
        /// <returns></returns>
        IChangePasswordInfoRequestBuilder SetIdentificationCode(string id);
        string GetCurrentPassword();
        IChangePasswordInfoRequestBuilder SetCurrentPassword(string password);
        string GetNewPassword();
        IChangePasswordInfoRequestBuilder SetNewPassword(string password);
        string GetConfirmPassword();
        IChangePasswordInfoRequestBuilder SetConfirmPassword(string password);
        /// <summary>
        /// Produces the request whose document ChangePasswordAsync sends.
        /// </summary>
        OnlineEditionRequest Build();
    }
}
