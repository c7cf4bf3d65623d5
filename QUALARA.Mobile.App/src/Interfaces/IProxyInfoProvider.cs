using System.Net;

namespace QUALARA.Mobile.App.Interfaces
{
    /// <summary>
    /// Proxy information provider.
    /// </summary>
    public interface IProxyInfoProvider
    {
        // Get proxy settings from device.
        WebProxy GetProxySettings();
    }
}
