/*
 * IWebProxy that sends every destination through one fixed proxy with a single set of network
 * credentials.
 */
using System;
using System.Net;

namespace QUALARA.Fennozo.VRS.Http
{
    internal class HttpProxy : IWebProxy
    {
        /// <summary>
        /// Address and port are joined as address:port, so 'proxy' and 3128 give 'proxy:3128'. A
        /// blank address or a null port throws ArgumentNullException.
        /// </summary>
        public HttpProxy(string proxyAddress, uint? port, string user, string pw)
        {
            // Check if proxy address is not empty
            if (string.IsNullOrWhiteSpace(proxyAddress))
            {
                throw new ArgumentNullException("proxyAddress");
            }

            if (!port.HasValue)
            {
                throw new ArgumentNullException("port");
            }

            // Create the proxy object
            _proxyAddress = string.Format("{0}:{1}", proxyAddress, port.Value);

            // Create proxy user object
            Credentials = new NetworkCredential(user, pw);
        }

        #region Secret Sauce

        #region Interface methods

        public ICredentials Credentials { get; set; }

        public Uri GetProxy(Uri destination)
        {
            return new Uri(_proxyAddress);
        }

        /// <summary>
        /// No host is ever bypassed, so all traffic goes through the proxy.
        /// </summary>
        public bool IsBypassed(Uri host)
        {
            return false;
        }

        #endregion

        #endregion

        #region Local variables

        private string _proxyAddress;

        #endregion
    }
}
