namespace QUALARA.Mobile.App.Apis.Download.Http
{
    /// <summary>
    /// Download client http Builder.
    /// </summary>
    class DownloadClientHttpBuilder : HttpClientBuilder<DownloadClient, DownloadClientHttpBuilder>
    {
        /// <summary>
        /// _baseServer.
        /// </summary>
        private IRemoteServer _baseServer;

        /// <summary>
        /// Sets the base server.
        /// </summary>
        /// <returns>The base server.</returns>
        /// <param name="baseServer">Base server.</param>
        internal DownloadClientHttpBuilder SetBaseServer(IRemoteServer baseServer)
        {
            this._baseServer = baseServer;
            return this;
        }

        /// <summary>
        /// Build this instance.
        /// </summary>
        /// <returns>The build.</returns>
        internal override DownloadClient Build()
        {
            // The base server must have been set before this is called, otherwise a
            // NullReferenceException is thrown.
            return new DownloadClient(this._baseServer.Address, this._baseServer.Port, this._baseServer.Authentication, this._bypassSystemProxy);
        }
    }
}
