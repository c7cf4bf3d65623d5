using Newtonsoft.Json;
using System.Text;

namespace QUALARA.Mobile.App.QualaraConfiguration
{
    public class QUALARAConfigFilter
    {
        private string _currentVersion;

        /// <summary>
        /// The code associated with the current Fennozo subscription
        /// </summary>
        public string LicenceCode { get; set; }

        /// <summary>
        /// The verion (release) of the qualara configuration that is in use
        /// </summary>
        public string CurrentVersion
        {
            get
            {
                return _currentVersion;
            }
            set
            {
                // A null, empty or whitespace version is stored as "0.0", so CurrentConfigVersion
                // can always parse it.
                if (string.IsNullOrWhiteSpace(value))
                {
                    _currentVersion = "0.0";
                    return;
                }

                // A version with no minor part such as "5" becomes "5.0", because Version needs at least a
                // major and a minor part.
                if (value.IndexOf('.') < 0)
                {
                    _currentVersion = value + ".0";
                    return;
                }

                _currentVersion = value;
            }
        }

        /// <summary>
        /// The Current Configuration Version of
        /// the applicable release
        /// </summary>
        [JsonIgnore]
        public Version CurrentConfigVersion
        {
            get
            {
                // The setter already turns blank input into "0.0". So this only guards the backing
                // field before any set, when it is still null.
                if (string.IsNullOrWhiteSpace(CurrentVersion))
                {
                    CurrentVersion = "0.0";
                }

                // This throws if the stored text is not a valid version string, for example "abc"
                // or "1.2.3.4.5".
                return new Version(CurrentVersion);
            }
        }


        /// <summary>
        /// The operating system of the target device
        /// </summary>
        public string OS { get; set; }

        /// <summary>
        /// The operating system version number of the target device
        /// </summary>
        public string OSVersionNumber { get; set; }


        /// <summary>
        /// The software version of the Fennozo software
        /// (not genuinely required when getting the processed XML configuration from the server,
        /// but required when getting the processed data from the server)
        /// </summary>
        public string SoftwareVersion { get; set; }


        /// <summary>
        /// The current database downloaded from the DMS Server
        /// </summary>
        public string CurrentDb { get; set; }


        /// <summary>
        /// The build type of the Fennozo software (ie NetCF, Android)
        /// </summary>
        public string BuildType { get; set; }


        /// <summary>
        /// This lists every public property as "Name: value". JsonIgnore properties are skipped, so
        /// CurrentConfigVersion is left out. Null values are omitted.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("Values of filter:");
            var t = GetType();

            foreach (var prop in t.GetProperties())
            {
                var name = prop.Name;
                var customAttributes = prop.GetCustomAttributes(inherit: false);

                if (customAttributes != null && customAttributes.Length != 0)
                {
                    // SingleOrDefault throws if a property carries more than one
                    // JsonIgnoreAttribute.
                    if (customAttributes.SingleOrDefault(a => a.GetType() == typeof(JsonIgnoreAttribute)) != null)
                    {
                        continue;
                    }
                }

                var value = prop.GetValue(this);
                if (value != null)
                {
                    sb.AppendLine($"{name}: {value.ToString()}");
                }
            }

            return sb.ToString();
        }
    }
}
