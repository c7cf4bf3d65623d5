/*
 * Holds the constants shared by the client library: general error messages, the XML namespace and
 * root names of replies, numeric service error codes with their texts, and two patterns for
 * splitting an address from a port.
 */
namespace QUALARA.Fennozo.ExtranetService.Api
{
	public class Constants
	{
		/// <summary>
		/// Five general error messages, each a fixed sentence with no placeholders.
		/// </summary>
		public const string MSG_BAD_REQUEST_EXCEPTION = "The server could not understand the request due to invalid syntax.";
		public const string MSG_AUTHORISATION_EXCEPTION = "Access is denied due to invalid credentials.";
		public const string MSG_NOT_AUTHORISED_EXCEPTION = "The server understood the request but refuses to authorize it.";
		public const string MSG_INTERNAL_SERVER_EXCEPTION = "The server encountered an unexpected condition that prevented it from fulfilling the request.";
		public const string MSG_DEFAULT_EXCEPTION = "An error has occurred on the server.";

		/// <summary>
		/// XML namespace named by the reply types' XmlRoot attributes; a reply whose root is in
		/// another namespace does not match those types.
		/// </summary>
		public const string NS_SERVICE = "https://service.example/webservices/";

		/// <summary>
		/// Root element names that the reply types' XmlRoot attributes also use.
		/// </summary>
		public const string XMLROOT_ONLINEEDITION_REPLY = "OnlineEditionReply";
		public const string XMLROOT_APPSTORE_REPLY = "AppStoreReply";

		/// <summary>
		/// Service error codes; each has a message below whose constant name ends in the same
		/// number, e.g. 2421 pairs with MSG_ERROR_SERVICE_2421.
		/// </summary>
		public const int ERROR_PASSWORD_NO_MATCH_CURRENT_PASSWORD = 2418;
		public const int ERROR_NEW_PASSWORD_NO_MATCH_CONFIRM_PASSWORD = 2419;
		public const int ERROR_ACCOUNT_NOT_FOUND_INACTIVE = 2421;
		public const int ERROR_PASSWORD_RECENTLY_USED = 2422;
		public const int ERROR_NEW_PASSWORD_NO_MEET_REQ = 2423;
		public const int ERROR_NEW_PASSWORD_MATCH_CURRENT_PASSWORD = 2436;
		public const int ERROR_CURRENTPASSWORD_NOT_BASE64 = 2437;
		public const int ERROR_NEWPASSWORD_NOT_BASE64 = 2438;
		public const int ERROR_CONFIRMPASSWORD_NOT_BASE64 = 2439;

		public const string MSG_ERROR_SERVICE_2418 = "The password does not match with the current password";
		public const string MSG_ERROR_SERVICE_2419 = "The new password does not match the confirm password";
		public const string MSG_ERROR_SERVICE_2421 = "Account not found or inactive";
		public const string MSG_ERROR_SERVICE_2422 = "The new password is recently used. Please choose a different one";
		public const string MSG_ERROR_SERVICE_2423 = "The password does not meet the password policy requirements";
		public const string MSG_ERROR_SERVICE_2436 = "The new password equals the current password";
		public const string MSG_ERROR_SERVICE_2437 = "The current password is not a Base-64 string";
		public const string MSG_ERROR_SERVICE_2438 = "The new password is not a Base-64 string";
		public const string MSG_ERROR_SERVICE_2439 = "The confirm password is not a Base-64 string";
		public const string MSG_ERROR_SERVICE_UNK = "An unknown error has occurred";
		public const string MSG_PASSWORD_CHANGE_FAILED = "Password change failed";

		/// <summary>
		/// Matches a colon followed by at least one digit anywhere in the text, e.g. the ":8080" in
		/// "host:8080".
		/// </summary>
		public const string REGEX_ADDRESS_CONTAINS_PORT = "((?::))(?:[0-9]+)";
		/// <summary>
		/// Unanchored and greedy: address takes as much as it can before a colon and port the
		/// digits after it, possibly none; "a:b:80" gives address "a:b" and port "80", while
		/// "host:" gives an empty port.
		/// </summary>
		public const string REGEX_ADDRESS_PORT = "(?<address>.{1,}):(?<port>[0-9]{0,})";
	}
}
