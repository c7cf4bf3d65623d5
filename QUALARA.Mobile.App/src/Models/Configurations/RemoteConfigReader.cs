/*
 * Wraps the config service in the ConfigReader contract and returns the service's latest
 * predefined config as an EmbeddedConfigFile.
 */
using System;
using System.Threading.Tasks;
using com.fennozo.ConfigBusinessEntities;
using Newtonsoft.Json;
using QUALARA.Fennozo.ConfigService.Api;

namespace QUALARA.Mobile.App.Models.Configurations
{
    /// <summary>
    /// Reads the latest predefined config the config service holds for the filter's licence code.
    /// The service is asked once; later lookups use the content it gave.
    /// </summary>
    public class RemoteConfigReader : ConfigReader
    {
        private readonly ConfigServiceClient _configServiceClient;
        private readonly QUALARAConfigFilter _configFilter;
        private string _rawJson;

        public RemoteConfigReader(ConfigServiceClient configServiceClient, QUALARAConfigFilter configFilter)
        {
            _configServiceClient = configServiceClient ?? throw new ArgumentNullException(nameof(configServiceClient));
            _configFilter = configFilter ?? throw new ArgumentNullException(nameof(configFilter));
        }

        public override EmbeddedConfigFile ReadConfigFile()
        {
            string json = GetRawJson();
            // Blank JSON yields null instead of a deserialised object; this includes the cached
            // empty string stored for an unavailable config.
            return string.IsNullOrWhiteSpace(json) ? null : JsonConvert.DeserializeObject<EmbeddedConfigFile>(json);
        }

        protected override string GetRawJson()
        {
            // Null means the service has not been asked yet. An unavailable or empty answer is
            // stored as an empty string, so it is not requested again. If the call throws, the
            // field stays null and the next read retries.
            if (_rawJson == null)
            {
                // Blocks on the async call from a pool thread, so its continuations do not need
                // the caller's synchronisation context; any failure surfaces as an
                // AggregateException.
                var result = Task.Run(() => _configServiceClient.PredefinedQUALARAConfig.RetrieveLatestAvailablePredefinedQUALARAConfigAsync(_configFilter)).Result;
                _rawJson = result != null && result.QUALARAConfigurationAvailable ? result.ConfigurationContent ?? string.Empty : string.Empty;
            }

            return _rawJson;
        }
    }
}
