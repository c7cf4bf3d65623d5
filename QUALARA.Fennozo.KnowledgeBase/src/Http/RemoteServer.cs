using System;
using System.Text.RegularExpressions;

namespace QUALARA.Fennozo.KnowledgeBase.Http
{
    /// <summary>
    /// Host, optional port and optional credentials. When no port is passed, a trailing ":digits"
    /// in the address is split off into Port.
    /// </summary>
    internal class RemoteServer : IRemoteServer
    {
        public String Address { get; private set; }

        public UInt32? Port { get; private set; }

        public IUserAuthentication Authentication { get; }

        public RemoteServer(String address)
        {
            // Ensure address is not null or empty
            if (String.IsNullOrWhiteSpace(address)) { throw new ArgumentNullException(nameof(address)); }

            // Validate if address contains port
            if (containsAddressPort(address))
            {
                extractAddressInfo(address);
                return;
            }

            // Set address if no port specified
            this.Address = address;
        }

        /// <summary>
        /// Here a null authentication throws, while the port overload accepts null.
        /// </summary>
        public RemoteServer(String address, IUserAuthentication authentication)
        {
            // Ensure address is not null or empty
            if (String.IsNullOrWhiteSpace(address)) { throw new ArgumentNullException(nameof(address)); }

            this.Authentication = authentication ?? throw new ArgumentNullException(nameof(authentication));

            // Validate if address contains port
            if (containsAddressPort(address))
            {
                extractAddressInfo(address);
                return;
            }

            // Set address if no port specified
            this.Address = address;
        }

        /// <summary>
        /// An explicit port is taken as is; the address is not checked for an embedded port, so
        /// "host:80" with 8080 would end up with two ports.
        /// </summary>
        public RemoteServer(String address, UInt32? port)
        {
            // Ensure address is not null or empty
            if (String.IsNullOrWhiteSpace(address)) { throw new ArgumentNullException(nameof(address)); }

            // Ensure port is not null
            if (port == null) { throw new ArgumentNullException(nameof(port)); }


            this.Address = address;
            this.Port = port;
        }

        public RemoteServer(String address, UInt32? port, IUserAuthentication authentication)
        {
            // Ensure address is not null or empty
            if (String.IsNullOrWhiteSpace(address)) { throw new ArgumentNullException(nameof(address)); }

            // Ensure port is not null
            if (port == null) { throw new ArgumentNullException(nameof(port)); }


            this.Address = address;
            this.Port = port;
            this.Authentication = authentication;
        }

        private Boolean containsAddressPort(string address)
        {
            if (String.IsNullOrWhiteSpace(address))
            {
                return false;
            }

            // Check if address passed in contains port info
            var regEx = new Regex(Constants.REGEX_ADDRESS_CONTAINS_PORT);
            return regEx.IsMatch(address);
        }

        private void extractAddressInfo(string address)
        {
            var regEx = new Regex(Constants.REGEX_ADDRESS_PORT);

            var match = regEx.Match(address);

            if (match != null && match.Success)
            {
                var extractedAddress = match.Groups["address"].Value;
                var extractedPort = match.Groups["port"].Value;

                if (!String.IsNullOrWhiteSpace(extractedAddress)) { this.Address = extractedAddress; }
                if (!String.IsNullOrWhiteSpace(extractedPort)) { this.Port = Convert.ToUInt32(extractedPort); }
            }
        }
    }
}
