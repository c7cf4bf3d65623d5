/*
 * Holds a user name and password for Basic authentication. The constructor rejects null, empty or
 * whitespace-only values with ArgumentNullException.
 */
namespace QUALARA.Fennozo.UpdateService.Api.Http
{
    public class BasicUserAuthentication : IUserAuthentication
    {
        public string UserName { get; set; }
        public string Password { get; set; }

        public BasicUserAuthentication(string userName, string password)
        {
            if (string.IsNullOrWhiteSpace(userName))
            {
                throw new System.ArgumentNullException(nameof(userName));
            }

            if (string.IsNullOrWhiteSpace(password))
            {
                throw new System.ArgumentNullException(nameof(password));
            }

            UserName = userName;
            Password = password;
        }
    }
}
