/*
 * Builds a web proxy from the JVM properties http.proxyHost and http.proxyPort as host:port, or
 * returns null when either is missing or empty.
 */
using System.Net;
using QUALARA.Mobile.App.Interfaces;

namespace QUALARA.Mobile.App.Droid
{
    public class ProxyInfoProvider : IProxyInfoProvider
    {
        public WebProxy GetProxySettings()
        {
            var proxyHost = Java.Lang.JavaSystem.GetProperty("http.proxyHost");
            var proxyPort = Java.Lang.JavaSystem.GetProperty("http.proxyPort");

            if (string.IsNullOrEmpty(proxyHost) || string.IsNullOrEmpty(proxyPort))
                return null;

            return new WebProxy(proxyHost + ":" + proxyPort);
        }
    }
}
