/*
 * Reads configuration from a file path. Raw-JSON lookups use a forgiving read that returns empty
 * text, while full reads go through the base helper.
 */
using System;
using System.IO;

namespace QUALARA.Mobile.App.Models.Configurations
{
    public class LocalConfigReader : ConfigReader
    {
        public string ConfigFilePath { get; private set; }

        public LocalConfigReader(string path)
        {
            // Only null is rejected here; blank paths are stopped earlier by
            // LocalConfigReaderBuilder.
            this.ConfigFilePath = path ?? throw new ArgumentNullException(nameof(path));
        }

        public override EmbeddedConfigFile ReadConfigFile()
        {
            return base.ReadCurrentConfigFile(this.ConfigFilePath);
        }

        /// <summary>
        /// A missing file or any read exception gives an empty string, so the base getters fall
        /// back to their defaults instead of failing. ReadConfigFile has no such catch.
        /// </summary>
        protected override string GetRawJson()
        {
            string json;

            if (!File.Exists(ConfigFilePath))
                return string.Empty;

            try
            {
                json = File.ReadAllText(ConfigFilePath);
            }
            catch
            {
                json = string.Empty;
            }

            return json;
        }
    }
}
