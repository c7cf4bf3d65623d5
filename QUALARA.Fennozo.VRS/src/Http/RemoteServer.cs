/*
 * Describes a server by address, optional port and optional credentials. The two constructors
 * without a port use regular expressions to split an embedded ':digits' suffix off the address.
 * The two constructors with a port require a non-null port and store the address and port as
 * given. Values cannot be changed from outside after construction.
 */
using System;
using System.Text.RegularExpressions;

namespace QUALARA.Fennozo.VRS.Http
{
    internal class RemoteServer : IRemoteServer
    {
        /// <summary>
        /// Authentication stays null with this constructor.
        /// </summary>
        public RemoteServer(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                throw new ArgumentNullException("address");
            }

            if (containsAddressPort(address))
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
                throw new ArgumentNullException("address");
            }

            // Unlike the four-argument constructor, this one requires credentials.
            this.Authentication = authentication ?? throw new ArgumentNullException("authentication");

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
                throw new ArgumentNullException("address");
            }

            if (!port.HasValue)
            {
                throw new ArgumentNullException("port");
            }

            Address = address;
            Port = port;
        }

        public RemoteServer(string address, uint? port, IUserAuthentication authentication)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                throw new ArgumentNullException("address");
            }

            if (!port.HasValue)
            {
                throw new ArgumentNullException("port");
            }

            Address = address;
            Port = port;
            // Authentication is not checked here and may be null.
            Authentication = authentication;
        }

        #region Interface implementation

        public string Address { get; private set; }

        public uint? Port { get; private set; }

        public IUserAuthentication Authentication { get; }

        #endregion

        #region Helpers

        private bool containsAddressPort(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                return false;
            }

            Regex rxPort = new Regex(@"((?::))(?:[0-9]+)");
            
            return rxPort.IsMatch(address);
        }

        private void extractAddressInfo(string address)
        {
            // Regex for address/port
            Regex rxAddressPort = new Regex(@"(?<address>.{1,}):(?<port>[0-9]{0,})");
            
            // Extract content
            var match = rxAddressPort.Match(address);
            
            if (match != null && match.Success)
            {
                var addressValue = match.Groups["address"].Value as string;
                var portValue = match.Groups["port"].Value as string;

                if (!string.IsNullOrWhiteSpace(addressValue))
                {
                    this.Address = addressValue;
                }

                // Port stays null when no digits follow the colon; digits beyond the uint range
                // make Convert.ToUInt32 throw OverflowException.
                if (!string.IsNullOrWhiteSpace(portValue))
                {
                    this.Port = Convert.ToUInt32(portValue);
                }
            }
        }

        #endregion
    }
}
