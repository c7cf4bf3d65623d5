/*
 * Carries the values used to filter configuration lookups, and stores a one-character OS version
 * in a major.minor form.
 */
namespace QUALARA.Fennozo.Business.UpdateEntities
{
    public class ConfigFilter
    {
        public string LicenceCode { get; set; }

        public string OS { get; set; }

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string _osVersionNumber = string.Empty;

        public string OSVersionNumber
        {
            get => _osVersionNumber;
            set
            {
                // Assigning the value already held does nothing.
                if (_osVersionNumber != value)
                {
                    // A single character gains ".0", so "7" is stored as "7.0"; longer values such
                    // as "10" or "7.1" are stored as given.
                    if (value.Length == 1)
                    {
                        _osVersionNumber = value + ".0";
                    }
                    else
                    {
                        _osVersionNumber = value;
                    }
                }
            }
        }

        public string SoftwareVersion { get; set; }

        public string CurrentDb { get; set; }

        public string BuildType { get; set; }
    }
}
