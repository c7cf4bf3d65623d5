using QUALARA.Mobile.App.Apis.ExtranetService.Api.Exceptions;
using QUALARA.Mobile.App.Apis.ExtranetService.Http;
using QUALARA.Mobile.App.Apis.ExtranetService.Models;
using QUALARA.Mobile.App.Apis.ExtranetService.Models.Reply;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace QUALARA.Mobile.App.Apis.ExtranetService.Api
{
	internal partial class ExtranetServiceApi : IAppStoreServiceApi, IOnlineEditionServiceApi
	{
		/// <summary>
		/// Method authenicates login credentials and retrieves App Store Account Information
		/// </summary>
		/// <param name="username">Login user name.</param>
		/// <param name="password">Login password.</param>
		/// <param name="appStoreAccountInfo">Required information to perform authentication and retrieve pricing etc..</param>
		/// <exception cref="ArgumentNullException">Thrown when the username, password or appStoreAccountInfo parameter is not specified.</exception>
		/// <exception cref="ServiceException">Thrown when server fails to execute request.</exception>
		/// <returns>Authentication success result as boolean.</returns>
		public async Task<bool> AuthenticateAsync(string username, string password, AppStoreAccountInfo appStoreAccountInfo)
		{
			// Validation of all three arguments happens in the shared internal method, so this
			// overload only forwards them.
			return await InternalAuthenticateAsync(username, password, appStoreAccountInfo);
		}

		/// <summary>
		/// Method authenicates login credentials and retrieves App Store Account Information
		/// </summary>
		/// <param name="appStoreAccountInfo">Required information to perform authentication and retrieve pricing etc..</param>
		/// <exception cref="ArgumentNullException">Thrown when the appStoreAccountInfo parameter is not specified.</exception>
		/// <exception cref="ServiceException">Thrown when server fails to execute request.</exception>
		/// <returns>Authentication success result as boolean.</returns>
		public async Task<bool> AuthenticateAsync(AppStoreAccountInfo appStoreAccountInfo)
		{
			// Reuses the credentials already held by the HTTP client, so the call fails with
			// ArgumentNullException when that client was built without a user name or password.
			string username = this._httpClient.UserAuthentication.UserName;
			string password = this._httpClient.UserAuthentication.Password;
			return await InternalAuthenticateAsync(username, password, appStoreAccountInfo);

		}

		/// <summary>
		/// Method authenicates login credentials and retrieves App Store Account Information
		/// </summary>
		/// <param name="username">Login user name.</param>
		/// <param name="password">Login password.</param>
		/// <param name="appStoreAccountInfo">Required information to perform authentication and retrieve pricing etc..</param>
		/// <exception cref="ArgumentNullException">Thrown when the username, password or appStoreAccountInfo parameter is not specified.</exception>
		/// <exception cref="ServiceException">Thrown when server fails to execute request.</exception>
		/// <returns>Authentication success result as boolean.</returns>
		private async Task<bool> InternalAuthenticateAsync(string username, string password, AppStoreAccountInfo appStoreAccountInfo)
		{
			// Whitespace-only names are rejected the same as null, and reported as
			// ArgumentNullException rather than ArgumentException.
			if (string.IsNullOrWhiteSpace(username))
			{
				throw new ArgumentNullException(nameof(username));
			}

			if (string.IsNullOrWhiteSpace(password))
			{
				throw new ArgumentNullException(nameof(password));
			}

			if(appStoreAccountInfo == null)
			{
				throw new ArgumentNullException(nameof(appStoreAccountInfo));
			}

			// The account info travels to the server as an XML string inside the form value
			// debugAppStoreConfigData.
			string accountInfoXML = appStoreAccountInfo.GenerateXml();

			var reply = await PostAsync<AppStoreReply>("AppStoreService.asmx/Authenticate",
					new
					{
						username = username,
						password = password,
						debugAppStoreConfigData = accountInfoXML
					});

			// Success means the reply carried an error code of exactly 0; a reply with no error
			// code at all counts as failure, not success.
			return reply.Error.HasValue ? reply.Error.Value == 0 : false;
		}

	}
}
