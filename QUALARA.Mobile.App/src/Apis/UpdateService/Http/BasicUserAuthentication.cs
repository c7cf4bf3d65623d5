namespace QUALARA.Mobile.App.Apis.UpdateService.Http
{
    /// <summary>
    /// basic user authentication detail
    /// </summary>
    public class BasicUserAuthentication : IUserAuthentication
    {
        /// <summary>
        /// service username
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// service password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// create a new instance
        /// </summary>
        /// <param name="userName">service username</param>
        /// <param name="password">service password</param>
        public BasicUserAuthentication(string userName, string password)
        {
            // Both values are required, because the client only adds the Basic header when both
            // are non-blank.
            if (string.IsNullOrWhiteSpace(userName)) throw new ArgumentNullException(nameof(userName));
            if (string.IsNullOrWhiteSpace(password)) throw new ArgumentNullException(nameof(password));

            UserName = userName;
            Password = password;

        }
    }
}
