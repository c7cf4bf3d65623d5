/*
 * Fluent builder for a password-change OnlineEditionRequest holding the identification code and
 * the current, new and confirmation passwords. Setters chain, Build yields the request, and the
 * licence code is read-only.
 */
namespace QUALARA.Mobile.App.Apis.ExtranetService.Models.Builders
{
    public interface IChangePasswordInfoRequestBuilder
    {
        string GetLicenseCode();
        string GetIdentificationCode();
        IChangePasswordInfoRequestBuilder SetIdentificationCode(string id);
        string GetCurrentPassword();
        IChangePasswordInfoRequestBuilder SetCurrentPassword(string password);
        string GetNewPassword();
        IChangePasswordInfoRequestBuilder SetNewPassword(string password);
        string GetConfirmPassword();
        IChangePasswordInfoRequestBuilder SetConfirmPassword(string password);
        OnlineEditionRequest Build();
    }
}
