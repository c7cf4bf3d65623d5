using QUALARA.Fennozo.ExtranetService.Api.Models;

namespace QUALARA.Fennozo.ExtranetService.Api.Models.Builders
{
    /// <summary>
    /// Fluent builder; each setter returns the same builder for chaining.
    /// </summary>
    public interface IAccountInfoRequestBuilder
    {
        string GetLicenseCode();
        string GetIdentificationCode();
        /// <summary>
        /// Sets identification code. Unless the client does not define their own identification method, id field can be left as empty. 
        /// </summary>
        /// <param name="id">Defines client's own identification.</param>
        /// <returns></returns>
        IAccountInfoRequestBuilder SetIdentificationCode(string id);
        string GetPassword();
        IAccountInfoRequestBuilder SetPassword(string password);
        string GetSessionID();
        IAccountInfoRequestBuilder SetSessionID(string id);
        string GetIPAddress();
        IAccountInfoRequestBuilder SetIPAddress(string address);
        bool GetForAPI();
        IAccountInfoRequestBuilder SetForAPI(bool forAPI);
        /// <summary>
        /// Produces the request whose document the authenticate and password-info calls send.
        /// </summary>
        OnlineEditionRequest Build();
    }
}
