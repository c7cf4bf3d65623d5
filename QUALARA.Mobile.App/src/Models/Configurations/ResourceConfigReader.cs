using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace QUALARA.Mobile.App.Models.Configurations
{
    /// <summary>
    /// Reads the config bundled with the app as an embedded resource; a missing resource gives no
    /// JSON, so the version and licence lookups fall back to their defaults.
    /// </summary>
    public class ResourceConfigReader : ConfigReader
    {
        public string ResourceName { get; private set; }

        public ResourceConfigReader(string resourceName)
        {
            this.ResourceName = resourceName ?? throw new ArgumentNullException(nameof(resourceName));
        }

        public override EmbeddedConfigFile ReadConfigFile()
        {
            string json = GetRawJson();
            return string.IsNullOrWhiteSpace(json) ? null : JsonConvert.DeserializeObject<EmbeddedConfigFile>(json);
        }

        protected override string GetRawJson()
        {
            using (Stream stream = typeof(ResourceConfigReader).GetTypeInfo().Assembly.GetManifestResourceStream(ResourceName))
            {
                if (stream == null)
                    return string.Empty;

                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
