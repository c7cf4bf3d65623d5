/*
 * Describes a remote server by address, optional port and optional authentication. Constructors
 * that take only an address look for a colon followed by digits and, if one is found, split the
 * string into address and port with a second regex; otherwise the whole string is the address.
 * Constructors given a port store the address unchanged and reject a null port, even though the
 * parameter type is nullable.
 */
using System;
using System.Text.RegularExpressions;

namespace QUALARA.Mobile.App.Apis.Download.Http
{
    internal class RemoteServer : IRemoteServer
    {
        public string Address { get; private set; }
        public uint? Port { get; private set; }
        public IUserAuthentication Authentication { get; }

        public RemoteServer(string address)
        {
            if (string.IsNullOrWhiteSpace(address)) throw new ArgumentNullException(nameof(address));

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
            if (string.IsNullOrWhiteSpace(address)) throw new ArgumentNullException(nameof(address));
            if (authentication is null) throw new ArgumentNullException(nameof(authentication));

            Authentication = authentication;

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
            if (string.IsNullOrWhiteSpace(address)) throw new ArgumentNullException(nameof(address));
            if (port is null) throw new ArgumentNullException(nameof(port));

            Address = address;
            Port = port;
        }

        public RemoteServer(string address, uint? port, IUserAuthentication authentication)
        {
            if (string.IsNullOrWhiteSpace(address)) throw new ArgumentNullException(nameof(address));
            if (port is null) throw new ArgumentNullException(nameof(port));

            Address = address;
            Port = port;
            // Authentication is not null-checked here, unlike the address-plus-authentication
            // constructor, so it may stay null.
            Authentication = authentication;
        }

        private bool containsAddressPort(string address)
        {
            if (string.IsNullOrWhiteSpace(address)) return false;

            var regex = new Regex("((?::))(?:[0-9]+)");
            return regex.IsMatch(address);
        }

        private void extractAddressInfo(string address)
        {
            var regex = new Regex("(?<address>.{1,}):(?<port>[0-9]{0,})");
            var match = regex.Match(address);

            if (match != null && match.Success)
            {
                var resultAddress = match.Groups["address"].Value;
                var resultPort = match.Groups["port"].Value;

                // A blank address group, as in " :80", leaves Address unset (null) while Port is
                // still set to 80.
                if (!string.IsNullOrWhiteSpace(resultAddress))
                {
                    Address = resultAddress;
                }
                if (!string.IsNullOrWhiteSpace(resultPort))
                {
                    // Convert.ToUInt32 throws OverflowException for a digit run above 4294967295.
                    Port = Convert.ToUInt32(resultPort);
                }
            }
        }
    }
}
