/*
 * Base for writers that persist an EmbeddedConfigFile to a path. A writer can hold a ConfigReader,
 * which can be replaced through SetConfigReader and checked through HasConfigReader before
 * writing. The constructor that takes a reader also fetches a logger from the Xamarin
 * DependencyService.
 */
using System;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.Dependency;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Models.Configurations
{
    public abstract class ConfigWriter
    {
        /// <summary>
        /// This field is static, so it is shared by every writer. It is assigned only when a writer
        /// is constructed with a reader, and each such construction overwrites it.
        /// </summary>
        public static IQualaraLogger _qualaraLogger;

        protected ConfigReader ConfigReader { get; private set; }

        public ConfigWriter()
        {
        }

        public ConfigWriter(ConfigReader configReader)
        {
            // A null reader is rejected here and in SetConfigReader, so HasConfigReader is false
            // only for writers made with the parameterless constructor.
            this.ConfigReader = configReader ?? throw new ArgumentNullException(nameof(configReader));
            _qualaraLogger = DependencyService.Get<IQualaraLogManager>().GetLog();
        }

        public void SetConfigReader(ConfigReader configReader)
        {
            this.ConfigReader = configReader ?? throw new ArgumentNullException(nameof(configReader));
        }

        public ConfigReader GetConfigReader()
        {
            return this.ConfigReader;
        }

        public bool HasConfigReader
        {
            get
            {
                return this.ConfigReader != null;
            }
        }

        public abstract void WriteConfigToFile(string configFilePath, EmbeddedConfigFile config);
    }
}
