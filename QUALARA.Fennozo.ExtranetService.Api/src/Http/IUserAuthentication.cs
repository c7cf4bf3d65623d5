namespace QUALARA.Fennozo.ExtranetService.Api.Http
{
    /// <summary>
    /// Wrapper class for user authentication credentials on remote servers.
    /// </summary>
    public interface IUserAuthentication
    {
        /// <summary>
        /// Basic credentials are trimmed before being encoded.
        /// </summary>
        string UserName { get; set; }
        string Password { get; set; }
    }
}
