/*
 * Holds a user name and password for IUserAuthentication, checked for blanks only at construction.
 */
using System;

namespace QUALARA.Fennozo.ExtranetService.Api.Http
{
	internal class BasicUserAuthentication : IUserAuthentication
	{
		public string UserName { get; set; }
		public string Password { get; set; }

		public BasicUserAuthentication(string userName, string password)
		{
			// Empty or whitespace-only values throw ArgumentNullException as well, not just null.
			if (string.IsNullOrWhiteSpace(userName))
				throw new ArgumentNullException(nameof(userName));
			if (string.IsNullOrWhiteSpace(password))
				throw new ArgumentNullException(nameof(password));

			this.UserName = userName;
			this.Password = password;
		}
	}
}
