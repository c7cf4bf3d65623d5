/*
 * Sends extranet service calls through an injected IHttpClient and turns the XML replies into
 * typed reply objects. Each public call serializes its request model to text. It then posts that
 * text with the service credentials as the form fields serviceUser, servicePassword and request,
 * through the private PostAsync. PostAsync throws a ServiceException subtype for any non-success
 * status and otherwise deserializes the body into the requested reply type. Password change
 * replies get readable texts mapped from their error codes, and password info is taken from a
 * normal authentication call. Disposing this object also disposes the client it was given.
 */
using QUALARA.Fennozo.ExtranetService.Api.Api.Exceptions;
using QUALARA.Fennozo.ExtranetService.Api.Http;
using QUALARA.Fennozo.ExtranetService.Api.Models;
using QUALARA.Fennozo.ExtranetService.Api.Models.Reply;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.ExtranetService.Api.Api
{
    internal class ExtranetServiceApi : IAppStoreServiceApi, IDisposable, IOnlineEditionServiceApi
    {
        /// <summary>
        /// Owned by this instance: Dispose disposes it. The overload of AuthenticateAsync that
        /// takes no credentials reads UserAuthentication from it.
        /// </summary>
        private readonly IHttpClient _httpClient;

        #region properties
        #endregion  // properties

        #region IAppStoreServiceApi
        public async Task<bool> AuthenticateAsync(string username, string password, AppStoreAccountInfo appStoreAccountInfo)
        {
            return await InternalAuthenticateAsync(username, password, appStoreAccountInfo);
        }

        public async Task<bool> AuthenticateAsync(AppStoreAccountInfo appStoreAccountInfo)
        {
            // These credentials come from the client's UserAuthentication. DefaultHttpClient sets
            // that property only when it is built with a non-null IUserAuthentication. Blank
            // values then fail the checks in InternalAuthenticateAsync.
            string username = _httpClient.UserAuthentication.UserName;
            string password = _httpClient.UserAuthentication.Password;

            return await InternalAuthenticateAsync(username, password, appStoreAccountInfo);
        }

        private async Task<bool> InternalAuthenticateAsync(string username, string password, AppStoreAccountInfo appStoreAccountInfo)
        {
            // A blank user name or password, or a null account info, is rejected before any
            // request is sent. Strings that hold only whitespace count as blank.
            if (string.IsNullOrWhiteSpace(username))
            {
                throw new ArgumentNullException(nameof(username));
            }

            if (string.IsNullOrWhiteSpace(password))
            {
                throw new ArgumentNullException(nameof(password));
            }

            if (appStoreAccountInfo == null)
            {
                throw new ArgumentNullException(nameof(appStoreAccountInfo));
            }

            string requestContent = appStoreAccountInfo.GenerateXml();

            // The operation path is resolved against the client's base address. A non-success
            // status makes PostAsync throw, so this line never sees an error reply.
            AppStoreReply appStoreReply = await this.PostAsync<AppStoreReply>("AppStoreService.asmx/Authenticate", new { serviceUser = username, servicePassword = password, request = requestContent });
            // Success needs an Error value that is present and equal to 0. A reply without an
            // Error value, or with any nonzero code, gives false.
            return appStoreReply.Error.HasValue ? appStoreReply.Error.Value == 0 : false;
        }
        #endregion  // IAppStoreServiceApi

        #region constructors

        internal ExtranetServiceApi(IHttpClient client)
        {
            // A null client fails at construction rather than at the first call.
            _httpClient = client ?? throw new ArgumentNullException("httpClient");
        }

        #endregion  // constructors

        #region disposable area

        private bool disposedValue;

        /// <summary>
        /// Only the first call does any work; after that, disposedValue turns every later call into
        /// a no-op. Passing false skips the client and only marks this instance as disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    this._httpClient?.Dispose();
                }

                this.disposedValue = true;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        #endregion  // disposable area

        /// <summary>
        /// Posts value as form fields to operation. On a non-success status it throws the exception
        /// built by createExceptionAsync. Otherwise it deserializes the response body into T.
        /// </summary>
        private async Task<T> PostAsync<T>(string operation, object value) where T : class
        {
            string responseContent = string.Empty;

            using (HttpResponseMessage response = await this._httpClient.PostAsync(operation, value))
            {
                if (!response.IsSuccessStatusCode)
                {
                    // createExceptionAsync returns the exception rather than throwing it, so the
                    // throw happens here. The using block disposes the response afterwards.
                    throw await createExceptionAsync(response);
                }

                responseContent = await response.Content.ReadAsStringAsync();

                XmlSerializer xs = new XmlSerializer(typeof(T));
                // The body is encoded again as UTF-8 bytes for XmlSerializer. If the XML root does
                // not map to T, Deserialize throws InvalidOperationException.
                return xs.Deserialize(new System.IO.MemoryStream(Encoding.UTF8.GetBytes(responseContent))) as T;
            }
        }

        /// <summary>
        /// Builds the exception for a failed response from its request URL, status code and body
        /// text. The body is read here, so the caller must not read it first.
        /// </summary>
        private async Task<Exception> createExceptionAsync(HttpResponseMessage responseMessage)
        {
            string requestUrl = string.Empty;
            string responseContent = string.Empty;
            int status = (int)responseMessage.StatusCode;

            requestUrl = responseMessage.RequestMessage.RequestUri.ToString();
            responseContent = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);

            // For example, a 404 falls to the default branch and yields a plain ServiceException
            // that carries 404, the request URL and the body.
            switch (status)
            {
                case 400:
                    return ServiceException.Create<BadRequestException>("The server could not understand the request due to invalid syntax.", requestUrl, responseContent);
                case 500:
                    return ServiceException.Create<InternalServerException>("The server encountered an unexpected condition that prevented it from fulfilling the request.", requestUrl, responseContent);
                default:
                    ServiceException commonServiceException = new ServiceException("An error has occurred on the server.");
                    commonServiceException.RequestUrl = requestUrl;
                    commonServiceException.HttpStatusCode = status;
                    commonServiceException.ResponseContent = responseContent;
                    return commonServiceException;
            }
        }

        #region IOnlineEditionServiceApi
        /// <summary>
        /// accountInfo is used without a null check, and the credentials are not checked here,
        /// unlike in the app store path. The reply comes back unchanged, including any Error code.
        /// </summary>
        public async Task<AuthenticationReply> AuthenticateAsync(string username, string password, OnlineEditionRequest accountInfo)
        {
            string requestContent = string.Empty;

            requestContent = accountInfo.GenerateRequestDocument().ToString();

            AuthenticationReply reply = await this.PostAsync<AuthenticationReply>("Authenticate", new { serviceUser = username, servicePassword = password, request = requestContent }).ConfigureAwait(continueOnCapturedContext: false);

            return reply;
        }

        public async Task<ChangePasswordReply> ChangePasswordAsync(string username, string password, OnlineEditionRequest changePasswordInfo)
        {
            string requestContent = string.Empty;

            requestContent = changePasswordInfo.GenerateRequestDocument().ToString();

            ChangePasswordReply retval = await this.PostAsync<ChangePasswordReply>("ChangePassword", new { serviceUser = username, servicePassword = password, request = requestContent }).ConfigureAwait(continueOnCapturedContext: false);

            // Only a reply with an Error value is changed: Result gets a fixed failure text and
            // ErrorDescription gets a message chosen by the code. A reply without Error is
            // returned exactly as deserialized.
            if (retval.Error.HasValue)
            {
                retval.Result = "Password change failed";

                if (retval.Error.HasValue)
                {
                    switch (retval.Error.Value)
                    {
                        case (int)ServerErrorType.CurrentPasswordNotMatched:
                            retval.ErrorDescription = "The password does not match with the current password";
                            break;
                        case (int)ServerErrorType.ConfirmPasswordNotMatched:
                            retval.ErrorDescription = "The new password does not match the confirm password";
                            break;
                        case (int)ServerErrorType.InvalidUserCredential:
                            retval.ErrorDescription = "Account not found or inactive";
                            break;
                        case (int)ServerErrorType.PasswordIsRecentlyUsed:
                            retval.ErrorDescription = "The new password is recently used. Please choose a different one";
                            break;
                        case (int)ServerErrorType.PasswordPolicyMismatch:
                            retval.ErrorDescription = "The password does not meet the password policy requirements";
                            break;
                        case (int)ServerErrorType.NewPasswordEqualsCurrentPassword:
                            retval.ErrorDescription = "The new password equals the current password";
                            break;
                        case (int)ServerErrorType.CurrentPasswordIsNotBase64:
                            retval.ErrorDescription = "The current password is not a Base-64 string";
                            break;
                        case (int)ServerErrorType.NewPasswordIsNotBase64:
                            retval.ErrorDescription = "The new password is not a Base-64 string";
                            break;
                        case (int)ServerErrorType.ConfirmPasswordIsNotBase64:
                            retval.ErrorDescription = "The confirm password is not a Base-64 string";
                            break;
                        // Codes that match none of the listed ServerErrorType values get a generic
                        // description.
                        default:
                            retval.ErrorDescription = "An unknown error has occurred";
                            break;
                    }
                }
            }

            return retval;
        }

        public async Task<PasswordInfoReply> RetrievePasswordInfoAsync(string username, string password, OnlineEditionRequest accountInfo)
        {
            // This reply is always created, so callers get a non-null result even when
            // authentication returns null. In that case its Error and PasswordInfo keep their
            // default values.
            PasswordInfoReply reply = new PasswordInfoReply();

            AuthenticationReply authenticateReply = await this.AuthenticateAsync(username, password, accountInfo);
            
            if(authenticateReply != null)
            {
                reply.Error = authenticateReply.Error;
                // PasswordInfo stays null when the authentication reply has no Account.
                reply.PasswordInfo = authenticateReply?.Account?.PasswordInfo;
            }

            return reply;
        }
        #endregion  // IOnlineEditionServiceApi
    }
}
