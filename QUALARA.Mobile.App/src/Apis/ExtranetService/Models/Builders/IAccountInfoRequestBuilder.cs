/*
 * Fluent builder for an account-info OnlineEditionRequest: each setter returns the builder so
 * calls chain, the getters read back current values, and Build produces the request. The licence
 * code has no setter here.
 */
namespace QUALARA.Mobile.App.Apis.ExtranetService.Models.Builders
{
    public interface IAccountInfoRequestBuilder
    {
        string GetLicenseCode();
        string GetIdentificationCode();
        IAccountInfoRequestBuilder SetIdentificationCode(string id);
        string GetPassword();
        IAccountInfoRequestBuilder SetPassword(string password);
        string GetSessionID();
        IAccountInfoRequestBuilder SetSessionID(string id);
        string GetIPAddress();
        IAccountInfoRequestBuilder SetIPAddress(string address);
        bool GetForAPI();
        IAccountInfoRequestBuilder SetForAPI(bool forAPI);
        OnlineEditionRequest Build();
    }
}
