/*
 * Writes an EmbeddedConfigFile to disk as UTF-8 JSON, replacing any file already at the path.
 */
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace QUALARA.Mobile.App.Models.Configurations
{
    public class LocalConfigWriter : ConfigWriter
    {
        /// <summary>
        /// This constructor neither sets a reader nor assigns the shared static logger.
        /// </summary>
        public LocalConfigWriter()
        {
        }

        public LocalConfigWriter(ConfigReader configReader) : base(configReader)
        {
        }

        public override void WriteConfigToFile(string configFilePath, EmbeddedConfigFile config)
        {
            // A null config is logged and skipped rather than thrown, so callers get no signal
            // beyond the log.
            if (config == null)
            {
                _qualaraLogger.Error("WriteConfigToFile: config is null");
                return;
            }

            var serialisedConfig = JsonConvert.SerializeObject(config);
            if(string.IsNullOrWhiteSpace(serialisedConfig))
            {
                _qualaraLogger.Error("WriteConfigToFile: serialisedConfig is null or empty");
                return;
            }

            // Encoding.UTF8.GetBytes emits no byte-order mark, so the file starts directly with
            // the JSON.
            byte[] configContentBytes = Encoding.UTF8.GetBytes(serialisedConfig);

            // Deleting first means that a shorter new config leaves no trailing bytes from the old
            // file. File.Create would also truncate the file on its own.
            if (File.Exists(configFilePath)) 
                File.Delete(configFilePath);

            using (var stream = File.Create(configFilePath))
            {
                stream.Write(configContentBytes, 0, configContentBytes.Length);
            }
        }
    }
}
