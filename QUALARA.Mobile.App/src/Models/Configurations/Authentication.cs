/*
 * Holds the username and password pair that configuration sections attach to services.
 */
namespace QUALARA.Mobile.App.Models.Configurations
{
    public class Authentication
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }
}
