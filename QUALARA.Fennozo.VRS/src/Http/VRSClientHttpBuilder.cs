/*
 * Builds a VRSClient from the base server's address, port and credentials, plus any handler set on
 * the base builder.
 */
namespace QUALARA.Fennozo.VRS.Http
{
    internal class VRSClientHttpBuilder : HttpClientBuilder<VRSClient, VRSClientHttpBuilder>
    {
        internal VRSClientHttpBuilder SetBaseServer(IRemoteServer baseServer)
        {
            _baseServer = baseServer;

            return this;
        }

        /// <summary>
        /// SetBaseServer must be called before Build, which reads _baseServer without a null check.
        /// </summary>
        internal override VRSClient Build()
        {
            return new VRSClient(_baseServer.Address, _baseServer.Port, _baseServer.Authentication, _httpClientHandler);
        }

        #region Local variables

        private IRemoteServer _baseServer;

        #endregion
    }
}
