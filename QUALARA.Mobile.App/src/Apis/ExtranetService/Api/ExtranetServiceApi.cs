/*
 * Sends extranet service operations through an IHttpClient that this class owns, and turns the
 * replies into typed objects deserialized from XML. Each public method builds an anonymous object
 * of credentials and request data and passes it to the private PostAsync with an operation name. A
 * non-success status becomes an exception from createExceptionAsync instead of a reply.
 * ChangePasswordAsync adds readable error text, RetrievePasswordInfoAsync reuses
 * AuthenticateAsync, and the App Store authentication in the other partial uses the same
 * PostAsync. Disposing the API disposes the client.
 */
using QUALARA.Mobile.App.Apis.ExtranetService.Api.Exceptions;
using QUALARA.Mobile.App.Apis.ExtranetService.Http;
using QUALARA.Mobile.App.Apis.ExtranetService.Models;
using QUALARA.Mobile.App.Apis.ExtranetService.Models.Reply;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace QUALARA.Mobile.App.Apis.ExtranetService.Api
{
    internal partial class ExtranetServiceApi : IDisposable
    {

        private readonly IHttpClient _httpClient;

        internal ExtranetServiceApi(IHttpClient client)
        {
            // A null client fails at construction under the name httpClient, so later members use
            // _httpClient without checks.
            _httpClient = client ?? throw new ArgumentNullException("httpClient");
        }

        #region IDisposable interface

        private bool disposedValue = false; // To detect redundant calls

        /// <summary>
        /// The client is disposed only on the first call; later calls find disposedValue already
        /// set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _httpClient?.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // Do not change this code. Put clean-up code in Dispose(disposing) method
            Dispose(disposing: true);
        }

        #endregion

        /// <summary>
        /// The status is checked before the body is read, so a 404 reply never reaches the
        /// serializer and becomes a plain ServiceException carrying 404.
        /// </summary>
        private async Task<T> PostAsync<T>(string operation, object value) where T : class
        {
            string xmlResponse = string.Empty;
            // The using block disposes the response only after the body has been read and
            // deserialized.
            using (HttpResponseMessage? response = await this._httpClient.PostAsync<object>(operation, value))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw await createExceptionAsync(response);
                }

                // The body is read as a string and re-encoded as UTF-8 bytes for XmlSerializer.
                // Malformed XML makes Deserialize throw InvalidOperationException.
                xmlResponse = await response.Content.ReadAsStringAsync();

                XmlSerializer responseSerializer = new XmlSerializer(typeof(T));
                using Stream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xmlResponse));
                // The as cast yields null instead of throwing when the result is not a T, so
                // callers can receive null.
                return responseSerializer.Deserialize(memoryStream) as T;
            }
        }

        /// <summary>
        /// Builds the exception rather than throwing it, so PostAsync can throw the awaited result.
        /// The request URL and the response body are copied into the exception.
        /// </summary>
        private async Task<Exception> createExceptionAsync(HttpResponseMessage responseMessage)
        {
            string requestUrl = string.Empty;
            string responseContent = string.Empty;
            int status = (int)responseMessage.StatusCode;

            requestUrl = responseMessage.RequestMessage.RequestUri.ToString();
            responseContent = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);

            // Only 400 and 500 get dedicated types. Every other failing status, such as 401 or
            // 503, becomes a base ServiceException with the numeric code set.
            switch (status)
            {
                case 400:
                    return ServiceException.Create<BadRequestException>("The server could not understand the request due to invalid syntax.", requestUrl, responseContent);

                case 500:
                    return ServiceException.Create<InternalServerException>("The server encountered an unexpected condition that prevented it from fulfilling the request.", requestUrl, responseContent);

                default:
                    return new ServiceException("An error has occurred on the server.")
                    {
                        RequestUrl = requestUrl,
                        HttpStatusCode = status,
                        ResponseContent = responseContent
                    };
            }
        }
    }

    #region IOnlineEditionServiceApi interface

    internal partial class ExtranetServiceApi
    {
        /// <summary>
        /// Method authenicates login credentials and retrieves Online Charging Account Information
        /// </summary>
        /// <param name="username">Login user name.</param>
        /// <param name="password">Login password.</param>
        /// <param name="accountInfo">Required information to perform authentication and retrieve Online Charging Account Information.</param>
        /// <exception cref="ServiceException">Thrown when server fails to execute request.</exception>
        /// <returns>Returns authentication response.</returns>
        public async Task<AuthenticationReply> AuthenticateAsync(string username, string password, OnlineEditionRequest accountInfo)
        {
            // accountInfo is dereferenced without a null check, so it must not be null; the
            // request document is sent in its string form.
            string xmlRequest = accountInfo.GenerateRequestDocument().ToString();

            // The anonymous object's member names username, password and xmlRequest are what the
            // client receives to post for the Authenticate operation.
            var reply = await PostAsync<AuthenticationReply>("Authenticate",
                                   new
                                   {
                                       username,
                                       password,
                                       xmlRequest
                                   }).ConfigureAwait(false);

            return reply;
        }

        public async Task<ChangePasswordReply> ChangePasswordAsync(string username, string password, OnlineEditionRequest changePasswordInfo)
        {
            string xmlRequest = changePasswordInfo.GenerateRequestDocument().ToString();
            var reply = await PostAsync<ChangePasswordReply>("ChangePassword",
                                   new
                                   {
                                       username = username,
                                       password = password,
                                       xmlRequest
                                   }).ConfigureAwait(false);


            // Any reply carrying an Error value, zero included, is marked as failed here. Result
            // and ErrorDescription overwrite whatever the server sent.
            if (reply.Error.HasValue)
            {
                reply.Result = "Password change failed";
                if (reply.Error.HasValue)
                {
                    // Each known code maps to fixed text; for example, 2422 gives the
                    // recently-used message. 2420 and any unlisted code fall through to the
                    // unknown-error text.
                    switch (reply.Error.GetValueOrDefault())
                    {
                        case 2418:
                            reply.ErrorDescription = "The password does not match with the current password";
                            break;
                        case 2419:
                            reply.ErrorDescription = "The new password does not match the confirm password";
                            break;
                        case 2421:
                            reply.ErrorDescription = "Account not found or inactive";
                            break;
                        case 2422:
                            reply.ErrorDescription = "The new password is recently used. Please choose a different one";
                            break;
                        case 2423:
                            reply.ErrorDescription = "The password does not meet the password policy requirements";
                            break;
                        case 2436:
                            reply.ErrorDescription = "The new password equals the current password";
                            break;
                        case 2437:
                            reply.ErrorDescription = "The current password is not a Base-64 string";
                            break;
                        case 2438:
                            reply.ErrorDescription = "The new password is not a Base-64 string";
                            break;
                        case 2439:
                            reply.ErrorDescription = "The confirm password is not a Base-64 string";
                            break;
                        case 2420:
                        default:
                            reply.ErrorDescription = "An unknown error has occurred";
                            break;
                    }
                }
            }

            return reply;

        }
        /// <summary>
        /// Authenticates with the same credentials and request, and keeps only the error and the
        /// account's password information. Exceptions from the login propagate unchanged.
        /// </summary>
        public async Task<PasswordInfoReply> RetrievePasswordInfoAsync(string username, string password, OnlineEditionRequest accountInfo)
        {
            var reply = new PasswordInfoReply();
            var loginResult = await AuthenticateAsync(username, password, accountInfo);

            // A null login result leaves the reply as constructed. The null-conditional chain
            // turns a missing Account into a null PasswordInfo.
            if (loginResult !=null)
            {
                reply.Error = loginResult.Error;
                reply.PasswordInfo = loginResult?.Account?.PasswordInfo;
            }

            return reply;
        }

    }
    #endregion
}
