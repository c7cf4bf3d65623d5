/*
 * Holds a server's address, an optional port and optional credentials. Some constructors take the
 * port explicitly and require it to be non-null. Others use regular expressions to split a
 * trailing ":port" off the address; when no digits follow a colon, the address is kept whole and
 * Port stays null. BasicUserAuthentication carries a non-blank user name and password.
 */
using System.Text.RegularExpressions;

namespace QUALARA.Mobile.App.Apis.VRS.Http;

internal class RemoteServer : IRemoteServer
{
    public string Address { get; private set; }

    public uint? Port { get; private set; } // Port range: 0 - 65535

    public IUserAuthentication Authentication { get; }

    public RemoteServer(string address)
    {
        if (string.IsNullOrWhiteSpace(address))
        {
            throw new ArgumentNullException(nameof(address));
        }

        // Example: "proxyhost:8080" gives Address "proxyhost" and Port 8080, while "proxyhost" is
        // kept as given with Port null.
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

        // This overload rejects null credentials, whereas the address-port-authentication overload
        // accepts them.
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

        var pattern = new Regex(@"((?::))(?:[0-9]+)");

        return pattern.IsMatch(address);
    }

    private void extractAddressInfo(string address)
    {
        var pattern = new Regex(@"(?<address>.{1,}):(?<port>[0-9]{0,})");

        var match = pattern.Match(address);

        if (match != null && match.Success)
        {
            string remoteServerAddress = match.Groups["address"].Value;
            string remoteServerPort = match.Groups["port"].Value;

            if (!string.IsNullOrWhiteSpace(remoteServerAddress))
            {
                Address = remoteServerAddress;
            }

            if (!string.IsNullOrWhiteSpace(remoteServerPort))
            {
                // A digit run too large for uint makes Convert.ToUInt32 throw OverflowException.
                Port = Convert.ToUInt32(remoteServerPort);
            }
        }
    }
}

internal class BasicUserAuthentication : IUserAuthentication
{
    public string UserName { get; set; }

    public string Password { get; set; }

    /// <summary>
    /// Blank arguments throw ArgumentNullException. The properties stay writable afterwards and are
    /// not checked again.
    /// </summary>
    public BasicUserAuthentication(string userName, string password)
    {
        if (string.IsNullOrWhiteSpace(userName))
        {
            throw new ArgumentNullException(nameof(userName));
        }

        if (string.IsNullOrWhiteSpace(password))
        {
            throw new ArgumentNullException(nameof(password));
        }

        UserName = userName;
        Password = password;
    }
}
