// Stand-in for the maker's com.fennozo.Gateway package (not served): the QUALARA gateway the app may
// route its service calls through. It holds the gateway's address ("host:port", no trailing slash, so
// callers build "{gateway}/QUALARAProxyService/..." from it) and the gateway's credentials, which
// callers send as Basic authentication. Only the members the code calls are here.
namespace com.fennozo.Gateway
{
    public enum GatewayType
    {
        // Default extranet route: no gateway address, callers use the service's own address.
        EXTRANET,
        // Proxy gateway: callers set its address and credentials.
        Proxy
    }

    public class ProxyGateway
    {
        private string _address = string.Empty;
        private string _username = string.Empty;
        private string _password = string.Empty;

        public ProxyGateway(GatewayType type)
        {
            Type = type;
        }

        public GatewayType Type { get; }

        public string GetGatewayAddress() => _address;

        public void SetGatewayAddress(string address) => _address = (address ?? string.Empty).Trim().TrimEnd('/');

        public string GetGatewayUsername() => _username;

        public void SetGatewayUsername(string username) => _username = username ?? string.Empty;

        public string GetGatewayPassword() => _password;

        public void SetGatewayPassword(string password) => _password = password ?? string.Empty;
    }

    public static class GatewayFactory
    {
        public static ProxyGateway Build(GatewayType type) => new ProxyGateway(type);
    }
}
