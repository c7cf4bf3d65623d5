/*
 * Holds a username, a password and an ActivateViaMDM flag.
 */
namespace QUALARA.Mobile.App.Models
{
    public class MDMAuthenticationInfo
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public bool ActivateViaMDM { get; set; }
    }
}
