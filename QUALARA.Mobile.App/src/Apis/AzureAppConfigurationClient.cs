/*
 * Fetches a flat string-to-string configuration map from an HTTP endpoint whose base URL is fixed
 * when the client is constructed. On Android, requests go through a proxy when the provider
 * supplies one. One HttpClient is created in the constructor and reused for every call.
 * GetConfigurationAsync returns an empty dictionary if the call is already cancelled, if the
 * status is not a success, or if cancellation or an HTTP request error occurs during the call; any
 * other exception is rethrown to the caller.
 */
using System.Net.Http.Headers;
using QUALARA.Mobile.App.Essentials;
using QUALARA.Mobile.App.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;

namespace QUALARA.Mobile.App.Apis
{
    public class AzureAppConfigurationClient : IAzureAppConfigurationClient
    {
        private readonly HttpClient httpClient;

        public AzureAppConfigurationClient(string azureConfigUrl, IProxyInfoProvider proxyInfoProvider)
        {
            var proxy = proxyInfoProvider.GetProxySettings();
            // The proxy handler is used only when both conditions hold; any other platform, or a
            // null proxy, gets a default HttpClient.
            if (OperatingSystem.IsAndroid() && proxy != null)
            {
                var handler = new HttpClientHandler();
                handler.UseProxy = true;
                handler.Proxy = proxy;
                // Passing true hands the handler to the client, so disposing the client also
                // disposes the handler.
                httpClient = new HttpClient(handler, true) { BaseAddress = new Uri(azureConfigUrl) };
            }
            else
            {
                httpClient = new HttpClient() { BaseAddress = new Uri(azureConfigUrl) };
            }
        }

        public async Task<Dictionary<string, string>> GetConfigurationAsync(CancellationToken cancellationToken)
        {
            Dictionary<string, string> keys = new Dictionary<string, string>();
            if (cancellationToken.IsCancellationRequested)
            {
                return keys;
            }

            string url = $"configuration/GetAppConfigurations";
            try
            {
                HttpResponseMessage response = await httpClient.GetAsync(url, cancellationToken);
                if (response.IsSuccessStatusCode)
                {
                    string jsonData = await response.Content.ReadAsStringAsync(cancellationToken);
                    keys = JsonConvert.DeserializeObject<Dictionary<string, string>>(jsonData);
                    return keys;
                }
                else
                {
                    return keys;
                }
            }
            catch (TaskCanceledException)
            {
                // Request was canceled
                return keys;
            }
            catch (HttpRequestException)
            {
                // Handle HTTP request issues (e.g., server error or connectivity issues)
                return keys;
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace.
                throw;
            }
        }
    }
}
