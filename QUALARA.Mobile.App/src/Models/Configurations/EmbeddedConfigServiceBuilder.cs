/*
 * Builds an EmbeddedConfigService by comparing up to three configuration sources: the local file,
 * the embedded resource, and a remote service. Each source with a readable version goes into a
 * dictionary keyed by ConfigReaderType. Licence-code checks drop a local or resource source whose
 * code does not match. The source with the highest version becomes the reader behind the local
 * writer. The service always reads through the local reader, and it keeps the remote config so
 * that it can be applied later.
 */
using com.fennozo.ConfigBusinessEntities;
using QUALARA.Fennozo.ConfigService.Api.Http;
using QUALARA.Mobile.App.Models.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace QUALARA.Mobile.App.Models.Configurations
{
    public class EmbeddedConfigServiceBuilder
    {
        /// <summary>
        /// Must be set to a non-blank path before Build, because the local reader builder throws
        /// InvalidOperationException otherwise.
        /// </summary>
        private string _localConfigFilePath;
        /// <summary>
        /// When this is null, Build never contacts the remote service and only local and resource
        /// sources compete.
        /// </summary>
        private QUALARAConfigFilter _remoteConfigFilter;
        private string _baseAddress;
        private string _apiVersion;
        private IUserAuthentication _userAuthentication;
        private IWebProxy _webProxy;

        public EmbeddedConfigServiceBuilder SetLocalConfigFilePath(string localConfigFilePath)
        {
            this._localConfigFilePath = localConfigFilePath;
            return this;
        }

        public EmbeddedConfigServiceBuilder SetRemoteConfigFilter(QUALARAConfigFilter remoteConfigFilter)
        {
            this._remoteConfigFilter = remoteConfigFilter;
            return this;
        }

        /// <summary>
        /// The four connection values are passed unchanged to the remote reader builder and are
        /// used only when a remote filter is set.
        /// </summary>
        public EmbeddedConfigServiceBuilder SetRemoteConnection(string baseAddress, string apiVersion, IUserAuthentication userAuthentication, IWebProxy webProxy)
        {
            this._baseAddress = baseAddress;
            this._apiVersion = apiVersion;
            this._userAuthentication = userAuthentication;
            this._webProxy = webProxy;
            return this;
        }

        /// <summary>
        /// Returns null when no source produced a version, for example when there is no local file,
        /// the resource has no version, and there is no remote filter.
        /// </summary>
        public EmbeddedConfigService Build()
        {
            EmbeddedConfigFile remoteConfig = null;

            LocalConfigReader localConfigReader = null;
            ConfigReader activeConfigReader = null;
            ConfigReader resourceConfigReader = null;
            ConfigReader remoteConfigReader = null;
            ConfigWriter localConfigWriter = null;

            Version localVersion = null;
            Version resourceVersion = null;
            Version remoteVersion = null;

            // Holds at most one entry per source type, so each Add below runs at most once per key
            // and cannot throw for a duplicate.
            Dictionary<ConfigReaderType, Version> configReaderCollection = new Dictionary<ConfigReaderType, Version>();

            // Load local config
            localConfigReader = new LocalConfigReaderBuilder().SetLocalConfigPath(_localConfigFilePath).Build();
            // A missing or unreadable file makes GetConfigFileVersion return null, which keeps
            // LOCAL out of the candidates.
            localVersion = localConfigReader.GetConfigFileVersion();
            if (localVersion != null)
                configReaderCollection.Add(ConfigReaderType.LOCAL, localVersion);

            // Load resource config
            resourceConfigReader = new ResourceConfigReaderBuilder().Build();
            resourceVersion = resourceConfigReader.GetConfigFileVersion();
            if (resourceVersion != null)
                configReaderCollection.Add(ConfigReaderType.RESOURCE, resourceVersion);

            // RESTORE
            // COMPARE TO THE RESOURCE CONFIG  
            if (localVersion != null && resourceVersion != null)
            {
                // When the local and resource licence codes differ, the resource takes priority.
                // For example, local "ABCDEFGH" against resource "ABCDEFGJ" drops LOCAL, and
                // clearing localVersion also affects the comparison with the resource further
                // down.
                if (!localConfigReader.GetConfigLicenceCode().Equals(resourceConfigReader.GetConfigLicenceCode()))
                {                        
                     localVersion = null;
                     configReaderCollection.Remove(ConfigReaderType.LOCAL);
                }
            }

            if (_remoteConfigFilter != null)
            {
                // The filter's LicenceCode is compared with the 8-character code derived by
                // ConfigReader, so it must use that same reduced form to match.
                string remoteLicenceCode = _remoteConfigFilter.LicenceCode;

                if (resourceVersion != null)
                {
                    if (remoteLicenceCode == resourceConfigReader.GetConfigLicenceCode())
                    {
                        // CurrentVersion is set to the resource version when it beats the local
                        // version or when the local file is absent or was dropped. For example,
                        // local 1.2 and resource 1.3 give "1.3". When the local version is equal
                        // or newer, the filter keeps the CurrentVersion the caller set.
                        if ((localVersion != null && resourceVersion > localVersion) || localVersion == null) // Resource is latest
                        {
                            this._remoteConfigFilter.CurrentVersion = resourceVersion.ToString();
                        }
                    }
                    else
                    {
                        // A resource whose licence differs from the remote filter's is removed
                        // from the candidates entirely.
                        resourceVersion = null;
                        configReaderCollection.Remove(ConfigReaderType.RESOURCE);
                    }
                }

                // Load remote config
                remoteConfigReader = new RemoteConfigReaderBuilder()
                                            .SetRemoteConfig(this._remoteConfigFilter)
                                            .SetRemoteConnection(this._baseAddress, this._apiVersion, this._userAuthentication, this._webProxy)
                                            .Build();
                // The remote config is kept even when its version cannot be parsed. It is still
                // passed to the service, where ShouldApplyRemoteConfig then returns false.
                remoteConfig = remoteConfigReader.ReadConfigFile();
                if (remoteConfig != null)
                {
                    if (remoteConfig.ConfigInfo?.ConfigVersion != null)
                    {
                        // First try parse
                        if (Version.TryParse(remoteConfig.ConfigInfo.ConfigVersion, out remoteVersion))
                        {
                            configReaderCollection.Add(ConfigReaderType.REMOTE, remoteVersion);
                        }
                    }
                }
            }

            // Assert that there is local or resource version for local config writer
            if (configReaderCollection == null || configReaderCollection.Count == 0)
                return null; // Cannot be built

            // Picks the key with the highest version. Because the comparison is strict, on equal
            // versions the entry enumerated first wins. For example, local 1.2, resource 1.3 and
            // remote 1.4 select REMOTE. With Version ordering, "1.3.0" counts as newer than "1.3",
            // because an absent component compares lower.
            switch (configReaderCollection.Aggregate((x, y) => x.Value > y.Value ? x : y).Key)
            {
                case ConfigReaderType.RESOURCE:
                    activeConfigReader = resourceConfigReader;
                    break;

                case ConfigReaderType.REMOTE:
                    activeConfigReader = remoteConfigReader;
                    break;

                case ConfigReaderType.LOCAL:
                default:
                    activeConfigReader = localConfigReader;
                    break;
            }

            // The writer gets the winning reader, and WriteRemoteConfigToFile keeps it instead of
            // substituting the resource reader.
            localConfigWriter = new LocalConfigWriterBuilder().SetConfigReader(activeConfigReader).Build();

            return new EmbeddedConfigService(localConfigReader, localConfigWriter, remoteConfig);
        }
    }
}
