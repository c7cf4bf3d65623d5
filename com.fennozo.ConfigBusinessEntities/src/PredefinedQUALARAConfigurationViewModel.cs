/*
 * Holds whether a predefined configuration is available, plus its content, and renders both as a
 * short multi-line summary for logging.
 */
using System;
using System.Text;

namespace com.fennozo.ConfigBusinessEntities
{
    public class PredefinedQUALARAConfigurationViewModel
    {
        public Boolean QUALARAConfigurationAvailable { get; set; }
        public String ConfigurationContent { get; set; }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Values of result:");
            sb.AppendLine("QUALARAConfigurationAvailable: " + QUALARAConfigurationAvailable.ToString());
            // Content is cut to its first 100 characters, so a 250-character string shows only
            // 100. A null content leaves the text empty. The "..." suffix is always added.
            sb.AppendLine("ConfigurationContent: " + ConfigurationContent?.Substring(0, Math.Min(100, ConfigurationContent.Length)) + "...");
            return sb.ToString();
        }
    }
}
