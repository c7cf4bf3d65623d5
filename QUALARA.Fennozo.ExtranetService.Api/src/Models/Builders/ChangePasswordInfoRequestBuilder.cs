/*
 * Builds an OnlineEditionChangePassword request from an ID code and three passwords, each stored
 * already UTF-8 Base-64 encoded. Build passes the builder to the request's constructor, which
 * reads every getter, so the license code is derived, and can fail, at that moment. The builder
 * does not compare the passwords with each other; they go out as given.
 */
using System;
using System.Text;

namespace QUALARA.Fennozo.ExtranetService.Api.Models.Builders
{
	public class ChangePasswordInfoRequestBuilder : IChangePasswordInfoRequestBuilder
	{
		string _idCode;
		string _currentPassword;
		string _newPassword;
		string _confirmPassword;


		public OnlineEditionRequest Build()
		{
			return new OnlineEditionChangePassword(this);
		}

		public string GetConfirmPassword()
		{
			return _confirmPassword;
		}

		public string GetCurrentPassword()
		{
			return _currentPassword;
		}

		public string GetIdentificationCode()
		{
			return _idCode;
		}

		public string GetLicenseCode()
		{
			StringBuilder licenseCode = new StringBuilder(8);

			// Uses the same fixed-position selection as the account info builder; for the
			// 25-character "ABCDEFGHIJKLMNOPQRSTUVWXY", positions 1, 3, 5, 9, 12, 17, 20 and 24
			// give "BDFJMRUY".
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
				// An 8-character ID code is returned unchanged.
				return _idCode;
			}
			else
			{
				// Any other length, including empty after trimming, throws here; an ID code that
				// was never set throws NullReferenceException at the first length check instead.
				throw new InvalidOperationException("Invalid length ID-code");
			}

			return licenseCode.ToString();
		}

		public string GetNewPassword()
		{
			return _newPassword;
		}

		public IChangePasswordInfoRequestBuilder SetConfirmPassword(string password)
		{
			// Every password is UTF-8 encoded to Base-64, even one that already reads as Base-64, so
			// all three reach the service in the same form.
			_confirmPassword = Convert.ToBase64String(Encoding.UTF8.GetBytes(password));
			return this;
		}

		public IChangePasswordInfoRequestBuilder SetIdentificationCode(string id)
		{
			// Trimming before storing means the length tests ignore surrounding whitespace.
			_idCode = id.Trim();
			return this;
		}

		public IChangePasswordInfoRequestBuilder SetNewPassword(string password)
		{
			// A null password throws ArgumentNullException from GetBytes; "abc", for example, is
			// stored as "YWJj".
			_newPassword = Convert.ToBase64String(Encoding.UTF8.GetBytes(password));
			return this;
		}

		public IChangePasswordInfoRequestBuilder SetCurrentPassword(string password)
		{
			_currentPassword = Convert.ToBase64String(Encoding.UTF8.GetBytes(password));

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
