/*
 * Reads the Android HTTP proxy system properties and turns them into a WebProxy, or returns null
 * when no proxy is configured.
 */
using System.Net;
using QUALARA.Mobile.App.Interfaces;
using Java.Lang;

namespace QUALARA.Mobile.App.Droid
{
    public class ProxyInfoProvider : IProxyInfoProvider
    {
        public WebProxy GetProxySettings()
        {
            string proxyHost = global::Java.Lang.JavaSystem.GetProperty("http.proxyHost");
            string proxyPort = global::Java.Lang.JavaSystem.GetProperty("http.proxyPort");

            // A host without a port, or a port without a host, counts as no proxy.
            if (string.IsNullOrEmpty(proxyHost) || string.IsNullOrEmpty(proxyPort))
            {
                return null;
            }
            else
            {
                // Joins host and port, so "proxy.local" and "8080" become "proxy.local:8080".
                return new WebProxy(proxyHost + ":" + proxyPort);
            }

        }
    }
}
