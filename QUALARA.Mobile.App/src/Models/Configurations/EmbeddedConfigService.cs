/*
 * Wraps the ConfigReader for the local configuration and, when built with the three-argument
 * constructor, a ConfigWriter and a config fetched remotely. Callers ask ShouldApplyRemoteConfig
 * whether the remote ConfigVersion is newer than SystemSettings.Instance.ConfigVersion, and then
 * call WriteRemoteConfigToFile to save it. ConfigFileNeedsUpdate and Read go straight to the
 * reader. ResourceConfigAvailable is a standalone check for an embedded resource name.
 */
using com.fennozo.ConfigBusinessEntities;
using QUALARA.Mobile.App.Models.Enums;
using System;
using System.Linq;
using System.Reflection;

namespace QUALARA.Mobile.App.Models.Configurations
{
    public class EmbeddedConfigService
    {
        private readonly ConfigReader _configReader;
        private readonly ConfigWriter _configWriter;
        /// <summary>
        /// May be null even with the three-argument constructor, because the builder passes
        /// whatever the remote read returned.
        /// </summary>
        private EmbeddedConfigFile _availableRemoteConfig;

        /// <summary>
        /// With this constructor no writer is set, so WriteRemoteConfigToFile always throws
        /// InvalidOperationException.
        /// </summary>
        public EmbeddedConfigService(ConfigReader configReader)
        {
            _configReader = configReader ?? throw new ArgumentNullException(nameof(configReader));
        }

        public EmbeddedConfigService(ConfigReader configReader, 
                                     ConfigWriter configWriter, 
                                     EmbeddedConfigFile availableRemoteConfig)
        {
            _configReader = configReader ?? throw new ArgumentNullException(nameof(configReader));
            _configWriter = configWriter ?? throw new ArgumentNullException(nameof(configWriter));
            _availableRemoteConfig = availableRemoteConfig;
        }

        public EmbeddedConfigFile GetAvailableRemoteConfig()
        {
            return _availableRemoteConfig;
        }

        /// <summary>
        /// Returns true only when the remote version parses and is strictly newer. For example,
        /// remote "2.1" against an applied 2.0 gives true, while a missing ConfigInfo or an
        /// unparsable string gives false.
        /// </summary>
        public bool ShouldApplyRemoteConfig()
        {
            Version remoteVersion = null;
            if (_availableRemoteConfig != null)
            {
                if (Version.TryParse(_availableRemoteConfig.ConfigInfo?.ConfigVersion, out remoteVersion))
                {
                    return remoteVersion > SystemSettings.Instance.ConfigVersion;
                }

            }

            return false;
        }

        /// <summary>
        /// Checks run in a fixed order: a blank path, then no writer, then no remote config, each
        /// throwing before anything is written. A writer without a reader is given a
        /// ResourceConfigReader over the named embedded resource before the write.
        /// </summary>
        public void WriteRemoteConfigToFile(string outputFilePath)
        {
            if (string.IsNullOrWhiteSpace(outputFilePath))
                throw new ArgumentNullException(nameof(outputFilePath));

            if (_configWriter == null)
                throw new InvalidOperationException("Configwriter not initialised");

            if (_availableRemoteConfig == null)
                throw new InvalidOperationException("No remote config available");

            if (!_configWriter.HasConfigReader)
            {
                _configWriter.SetConfigReader(new ResourceConfigReader("QUALARA.Mobile.App.Configurations.config.json"));
            }

            // Write
            _configWriter.WriteConfigToFile(outputFilePath, _availableRemoteConfig);
        }

        /// <summary>
        /// True when the config file read here is newer than the version currently applied.
        /// </summary>
        public bool ConfigFileNeedsUpdate(Version currentVersion)
        {
            Version fileVersion = _configReader.GetConfigFileVersion();
            // A null file version, from a missing file or blank JSON, always gives false.
            // Otherwise the comparison is strict, so an equal version does not need an update.
            return fileVersion != null && fileVersion > currentVersion;
        }

        #region Static helper methods

        /// <summary>
        /// Looks in the manifest resources of the assembly that defines QUALARAFunctions, and
        /// returns false for a blank name.
        /// </summary>
        public static bool ResourceConfigAvailable(string nameOfConfigResource)
        {
            if (!string.IsNullOrWhiteSpace(nameOfConfigResource))
            {
                Assembly assembly = typeof(QUALARAFunctions).GetTypeInfo().Assembly;
                if (assembly != null)
                {
                    //Resource config file
                    return assembly.GetManifestResourceNames().Count() >= 1 &&
                        assembly.GetManifestResourceNames().Contains(nameOfConfigResource);
                }
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Reads through the reader passed to the constructor. When the builder creates this
        /// service, that reader is the local file reader.
        /// </summary>
        public EmbeddedConfigFile Read()
        {
            return _configReader.ReadConfigFile();
        }
    }
}
