/*
 * Holds a server address, an optional port and optional authentication. The two constructors that
 * take only an address look for an embedded ":digits" port and split it out with the patterns in
 * Constants. The two constructors that take a port require it to be non-null and store the address
 * unchanged. Authentication can only be set in a constructor.
 */
using System;
using System.Text.RegularExpressions;
using com.fennozo.DrasaZo;
namespace com.fennozo.DrasaZo.Http{
    class RemoteServer : IRemoteServer
    {
        public string Address { get; private set; }
        public uint? Port { get; private set; }

        public IUserAuthentication Authentication { get;}

        public RemoteServer(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                throw new ArgumentNullException(nameof(address));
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
                throw new ArgumentNullException(nameof(address));
            }

            // This overload requires authentication. The four-argument overload accepts a null
            // authentication.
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
        /// <summary>
        /// A port of 0 is accepted; DefaultDownloadClient later treats 0 as "use the address as
        /// given".
        /// </summary>
        public RemoteServer(string address, uint? port)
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
            if (string.IsNullOrWhiteSpace(address))
            {
                return false;
            }

            Regex regex = new Regex(Constants.REGEX_ADDRESS_CONTAINS_PORT);
            // "http:" is followed by a slash, not a digit, so a scheme alone does not match. Only
            // a real port, e.g. ":8080", does.
            return regex.IsMatch(address);
        }
        private void extractAddressInfo(string address)
        {
            Regex regex = new Regex(Constants.REGEX_ADDRESS_PORT);
            Match match = regex.Match(address);
            if (match != null && match.Success)
            {
                string addr = match.Groups["address"].Value;
                string port = match.Groups["port"].Value;
                if (!string.IsNullOrWhiteSpace(addr))
                {
                    Address = addr;
                }
                // The port group may match zero digits, in which case Port stays unset.
                if (!string.IsNullOrWhiteSpace(port))
                {
                        // Convert.ToUInt32 throws OverflowException for digit strings beyond the
                        // range of uint. Values above 65535 are stored and handled later by the
                        // client.
                        Port = Convert.ToUInt32(port);                 
                }
            }
        }
    }
}
