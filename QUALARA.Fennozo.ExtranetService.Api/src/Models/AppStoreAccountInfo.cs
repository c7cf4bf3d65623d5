/*
 * App store credential request: it sets Root to "AppStoreRequest", so the base class wraps the
 * serialized properties in that element.
 */
namespace QUALARA.Fennozo.ExtranetService.Api.Models
{
	public class AppStoreAccountInfo : ExtranetServiceRequest
	{
		public AppStoreAccountInfo(string userName, string password)
		{
			Root = "AppStoreRequest";
			Username = userName;
			Password = password;
		}

		public string Username { get; private set; }

		public string Password { get; private set; }
	}
}
