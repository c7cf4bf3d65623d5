namespace QUALARA.Fennozo.ConfigService.Api.Http
{
    /// <summary>
    /// Credentials used against the config service API.
    /// </summary>
    public interface IUserAuthentication
    {
        /// <summary>
        /// Gets the user name.
        /// </summary>
        /// <value>
        /// The user name.
        /// </value>
        string UserName { get; }

        /// <summary>
        /// Gets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        string Password { get; }
    }
}
