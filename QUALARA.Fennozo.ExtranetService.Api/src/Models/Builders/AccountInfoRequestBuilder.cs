/*
 * Builds an OnlineEditionAccountInfo request. Setters store an ID code, a Base-64 password, a
 * session ID, an IP address and an API flag, and Build hands the builder to the request's
 * constructor, which reads every getter. The license code is derived only at that point, so a bad
 * ID code fails at Build. The API flag and the session ID clear each other, so the setter called
 * last wins.
 */
using System;
using System.Text;

namespace QUALARA.Fennozo.ExtranetService.Api.Models.Builders
{
	public class AccountInfoRequestBuilder : IAccountInfoRequestBuilder
	{
		string _idCode;
		string _password;
		string _sessionID;
		string _ipAddress;

		bool _forAPI;


		public OnlineEditionRequest Build()
		{
			return new OnlineEditionAccountInfo(this);
		}

		public virtual bool GetForAPI()
		{
			return _forAPI;
		}

		public virtual string GetIPAddress()
		{
			return _ipAddress;
		}

		public virtual string GetLicenseCode()
		{
			StringBuilder licenseCode = new StringBuilder(8);

			// Picks eight characters at fixed positions from a 29- or 25-character ID code; for
			// "ABCDEFGHIJKLMNOPQRSTUVWXYZ012", positions 1, 3, 6, 10, 14, 20, 24 and 28 give
			// "BDGKOUY2". If SetIdentificationCode was never called, the null ID code throws
			// NullReferenceException here.
			if (_idCode.Length == 29)
			{
				licenseCode.Append(_idCode.Substring(1, 1));
				licenseCode.Append(_idCode.Substring(3, 1));
				licenseCode.Append(_idCode.Substring(6, 1));
				licenseCode.Append(_idCode.Substring(10, 1));
				licenseCode.Append(_idCode.Substring(14, 1));
				licenseCode.Append(_idCode.Substring(20, 1));
				licenseCode.Append(_idCode.Substring(24, 1));
				licenseCode.Append(_idCode.Substring(28, 1));
			}
			else if (_idCode.Length == 25)
			{
				licenseCode.Append(_idCode.Substring(1, 1));
				licenseCode.Append(_idCode.Substring(3, 1));
				licenseCode.Append(_idCode.Substring(5, 1));
				licenseCode.Append(_idCode.Substring(9, 1));
				licenseCode.Append(_idCode.Substring(12, 1));
				licenseCode.Append(_idCode.Substring(17, 1));
				licenseCode.Append(_idCode.Substring(20, 1));
				licenseCode.Append(_idCode.Substring(24, 1));
			}
			else if (_idCode.Length == 8)
			{
				// An 8-character ID code is already a license code and is returned unchanged.
				return _idCode;
			}
			else
			{
				// Any other length, including an empty string after trimming, ends here.
				throw new InvalidOperationException("Invalid length ID-code");
			}

			return licenseCode.ToString();
		}

		public virtual string GetIdentificationCode()
		{
			return _idCode;
		}

		public virtual string GetPassword()
		{
			return _password;
		}

		public virtual string GetSessionID()
		{
			return _sessionID;
		}

		public virtual IAccountInfoRequestBuilder SetForAPI(bool forAPI)
		{
			_forAPI = forAPI;
			// Only true clears the session; SetForAPI(false) keeps any session ID already set.
			if(forAPI) _sessionID = string.Empty;
			return this;
		}

		public virtual IAccountInfoRequestBuilder SetIPAddress(string address)
		{
			_ipAddress = address;
			return this;
		}

		public virtual IAccountInfoRequestBuilder SetIdentificationCode(string id)
		{
			// The ID is trimmed here, so GetLicenseCode tests the length without surrounding
			// spaces; a null id throws NullReferenceException.
			_idCode = id.Trim();
			return this;
		}

		public virtual IAccountInfoRequestBuilder SetPassword(string password)
		{
			// Always UTF-8 encoded to Base-64, since the service reports non-Base-64 passwords as
			// errors; a plain password that happens to read as Base-64 is encoded too.
			_password = Convert.ToBase64String(Encoding.UTF8.GetBytes(password));
			return this;
		}

		public virtual IAccountInfoRequestBuilder SetSessionID(string id)
		{
			_sessionID = id;
			// A blank ID leaves the API flag as it was.
			if(!string.IsNullOrWhiteSpace(id) ) _forAPI = false;
			return this;
		}

		private bool isBase64String(string s)
		{
			try
			{
				Convert.FromBase64String(s);
				return true;
			}
			catch
			{ return false; }
		}
	}
}
