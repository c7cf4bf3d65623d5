using System.Text;

namespace QUALARA.Mobile.App.QualaraConfiguration
{
    public class PredefinedQUALARAConfigurationViewModel
    {
        /// <summary>
        /// If a QUALARA Configuration is available, this will be set to true, otherwise
        /// false.
        /// </summary>
        public bool QUALARAConfigurationAvailable { get; set; }

        /// <summary>
        /// The XML Contents of the zipped and processed QUALARA Configuration.
        /// </summary>
        public string ConfigurationContent { get; set; }

        /// <summary>
        /// The output always ends each value with a line break.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("Values of result:");

            sb.AppendLine($"{nameof(QUALARAConfigurationAvailable)}: {QUALARAConfigurationAvailable.ToString()}");
            // Only the first 100 characters of the content are shown, to keep the output short. A
            // null content prints just "...".
            sb.AppendLine($"{nameof(ConfigurationContent)}: {ConfigurationContent?.Substring(0, Math.Min(100, ConfigurationContent.Length))}...");

            return sb.ToString();
        }
    }
}
