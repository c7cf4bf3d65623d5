/*
 * Holds a server's address, optional port and optional credentials, all fixed at construction. The
 * constructors that take only an address, or an address with authentication, split a trailing
 * colon and digits into Address and Port. The constructors that take a port store the address
 * unchanged and require that port to be non-null. ExtranetServiceClientHttpBuilder reads these
 * three values to build its client.
 */
using System;
using System.Text.RegularExpressions;

namespace QUALARA.Fennozo.ExtranetService.Api.Http
{
    internal class RemoteServer : IRemoteServer
    {
        public string Address { get; private set; }

        public uint? Port { get; private set; }

        public IUserAuthentication Authentication 
        {
            get;
        }

        /// <summary>
        /// Authentication stays null with this constructor.
        /// </summary>
        public RemoteServer(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                throw new ArgumentNullException(nameof(address));
            }

            // An address that contains a colon followed by digits is split. Any other address,
            // such as one whose only colon follows the scheme, is stored whole without a port.
            if (this.containsAddressPort(address))
            {
                extractAddressInfo(address);
            }
            else
            {
                Address = address;
            }
        }

        public RemoteServer(string address, IUserAuthentication authentication)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                throw new ArgumentNullException(nameof(address));
            }

            // Authentication is required here, unlike with the four-argument constructor, which
            // accepts null.
            Authentication = authentication ?? throw new ArgumentNullException(nameof(authentication));

            if (containsAddressPort(address))
            {
                extractAddressInfo(address);
            }
            else
            {
                Address = address;
            }
        }

        public RemoteServer(string address, uint? port)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                throw new ArgumentNullException(nameof(address));
            }

            // The port is required even though its type is nullable. The address is not searched
            // for a port.
            if (port == null)
            {
                throw new ArgumentNullException(nameof(port));
            }

            Address = address;
            Port = port;
        }

        public RemoteServer(string address, uint? port, IUserAuthentication authentication)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                throw new ArgumentNullException(nameof(address));
            }

            if (port == null)
            {
                throw new ArgumentNullException(nameof(port));
            }

            Address = address;
            Port = port;
            Authentication = authentication;
        }

        private bool containsAddressPort(string address)
        {
            if (string.IsNullOrWhiteSpace(address) )
            {
                return false;
            }

            Regex r = new Regex(@"((?::))(?:[0-9]+)");
            return r.IsMatch(address);
        }

        private void extractAddressInfo(string address)
        {
            Regex hostRegex = new Regex(@"(?<address>.{1,}):(?<port>[0-9]{0,})");
            Match match = hostRegex.Match(address);

            if (match != null && match.Success)
            {
                string tmpAddr = match.Groups["address"].Value;
                string tmpPort = match.Groups["port"].Value;

                if (string.IsNullOrWhiteSpace(tmpAddr) == false)
                {
                    Address = tmpAddr;
                }

                if (string.IsNullOrWhiteSpace(tmpPort) == false)
                {
                    // More digits than the uint range allows make Convert.ToUInt32 throw
                    // OverflowException out of the constructor.
                    Port = Convert.ToUInt32(tmpPort);
                }
            }
        }
    }
}
