namespace QUALARA.Mobile.App.Apis.Download.Http
{
    /// <summary>
    /// Http client factory.
    /// </summary>
    abstract class HttpClientFactory
    {
        /// <summary>
        /// Build the specified baseAddress and port.
        /// </summary>
        /// <returns>The build.</returns>
        /// <param name="baseAddress">Base address.</param>
        /// <param name="port">Port.</param>
        internal abstract IHttpClient Build(string baseAddress, ushort port);

        /// <summary>
        /// Build the specified baseAddress, port, userName and password.
        /// </summary>
        /// <returns>The build.</returns>
        /// <param name="baseAddress">Base address.</param>
        /// <param name="port">Port.</param>
        /// <param name="userName">User name.</param>
        /// <param name="password">Password.</param>
        internal abstract IHttpClient Build(string baseAddress, ushort port, string userName, string password);

    }
}
