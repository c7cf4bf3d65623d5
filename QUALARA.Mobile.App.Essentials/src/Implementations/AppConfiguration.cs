/*
 * Fetches configuration values by key from an HTTP endpoint whose base address is given at
 * construction. Each instance creates one HttpClient and releases it in Dispose. Cancellation,
 * non-success status codes and request failures all yield an empty string rather than an
 * exception.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Essentials.Interfaces;
using JetBrains.Annotations;

namespace QUALARA.Mobile.App.Essentials.Implementations
{
    public class AppConfiguration : IAppConfiguration, IDisposable
    {
        private readonly HttpClient httpClient;

        public AppConfiguration(string azureConfigUrl)
        {
            httpClient = new HttpClient { BaseAddress = new Uri(azureConfigUrl) };
        }

        [ItemCanBeNull]
        public async Task<string> GetConfigurationByKeyAsync([NotNull] string key, CancellationToken cancellationToken)
        {
            // A token that is already cancelled returns early without sending any request.
            if (cancellationToken.IsCancellationRequested)
            {
                return string.Empty;
            }

            try
            {
                var getConfigResponse = await httpClient.GetAsync($"configuration/?key={key}", cancellationToken).ConfigureAwait(false);
                if (getConfigResponse.IsSuccessStatusCode)
                {
                    return await getConfigResponse.Content.ReadAsStringAsync();
                }

                // Error
                return string.Empty;
            }
            catch (TaskCanceledException)
            {
                // HttpClient raises this both for a cancelled token and for a timeout, so both map
                // to an empty result.
                return string.Empty;
            }
            catch (HttpRequestException)
            {
                return string.Empty;
            }
            catch (Exception)
            {
                // Every other exception propagates unchanged to the caller.
                throw;
            }
        }

        public void Dispose()
        {
            httpClient?.Dispose();
        }
    }
}
