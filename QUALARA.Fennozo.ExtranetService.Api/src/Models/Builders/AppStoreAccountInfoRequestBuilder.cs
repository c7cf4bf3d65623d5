/*
 * Collects an app store user name and plain password, and Build encodes the password as UTF-8
 * Base-64 before creating the AppStoreAccountInfo.
 */
using System;
using System.Text;

namespace QUALARA.Fennozo.ExtranetService.Api.Models.Builders
{
	public class AppStoreAccountInfoRequestBuilder : ExtranetServiceRequestBuilder<AppStoreAccountInfo, AppStoreAccountInfoRequestBuilder>
	{
		string _userName;
		string _password;

		public AppStoreAccountInfoRequestBuilder SetUsername(string userName)
		{
			_userName = userName ?? throw new ArgumentNullException(nameof(userName)); ;
			return this;
		}

		public AppStoreAccountInfoRequestBuilder SetPassword(string password)
		{
			_password = password ?? throw new ArgumentNullException(nameof(password));
			return this;
		}

		public override AppStoreAccountInfo Build()
		{
			// _password holds plain text until this line and the Base-64 form after it, e.g. "abc"
			// becomes "YWJj"; if SetPassword was never called, GetBytes(null) throws
			// ArgumentNullException.
			_password = Convert.ToBase64String(Encoding.UTF8.GetBytes(_password));

			return new AppStoreAccountInfo(_userName, _password);
		}

		private bool IsBase64String(string str)
		{
			try
			{
				Convert.FromBase64String(str);
				return true;
			}
			catch
			{ return false; }
		}
	}
}
