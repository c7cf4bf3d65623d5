using System;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace com.fennozo.ConfigBusinessEntities
{
    public class QUALARAConfigFilter
    {
        private string _currentVersion;

        /// <summary>
        /// OPTIONAL
        /// </summary>
        public String LicenceCode { get; set; }

        /// <summary>
        /// CurrentVersion in MAJOR.MINOR format: MAJOR: Breaking changes to the configuration structure / MINOR Non-Breaking changes to the configuration structure
        /// MINOR changes are compatible with older configuration versions.
        /// Example Major-Change 1.0 -> 2.0 , Minor-Change 1.0 -> 1.1
        /// Empty versions will be replaced by 0.0
        /// A single number (e.g. 1) will be expanded to 1.0
        /// </summary>
        public string CurrentVersion { get
            {
                return _currentVersion;
            }
            set
            {
                //If the version is empty set it to 0.0
                if (String.IsNullOrWhiteSpace(value))
                {
                    _currentVersion= "0.0" ;
                    return;
                }

                //If the input has no minor part add a ".0" (e.g. "1" will be 1.0)
                if (value.IndexOf('.') < 0)
                {
                    _currentVersion = (value + ".0");
                    return;
                }

                // Longer values are stored as given, not trimmed or checked, so "1.2.3" passes
                // through and "1.x" only fails when parsed.
                _currentVersion = value;
            }
        }

        /// <summary>
        /// Helper to get the current version as "Version" (Functions from System.Version can now be used)
        /// </summary>
        [JsonIgnore]
        public Version CurrentConfigVersion
        {
            get
            {
                //Ensure that a version is set. This is necessary when you use the generated parameterless constructor without setting a version at a later point.
                if (String.IsNullOrWhiteSpace(CurrentVersion))
                {
                    // The setter never stores an empty value, so this is only reached while the
                    // backing field is still null. Assigning goes through the setter and stores
                    // "0.0" on the object.
                    CurrentVersion = "0.0";
                }
                // Parses on every read and throws FormatException for anything System.Version
                // rejects.
                return new Version(CurrentVersion);
            }
        }

        /// <summary>
        /// OPTIONAL
        /// </summary> 
        public String OS { get; set; }

        /// <summary>
        /// OPTIONAL
        /// </summary> 
        public String OSVersionNumber { get; set; }

        /// <summary>
        /// OPTIONAL
        /// </summary> 
        public String SoftwareVersion { get; set; }

        /// <summary>
        /// OPTIONAL
        /// </summary> 
        public String CurrentDb { get; set; }

        /// <summary>
        /// OPTIONAL
        /// Possible values  Customer, Development, Preview
        /// </summary> 
        public String BuildType { get; set; }

        /// <summary>
        /// String value for the Exception Mail and for debug issues
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Values of filter:");

            //Use reflection to fill in String of Values in QUALARAConfigFilter
            var properties = GetType().GetProperties();

            foreach (var propertyInfo in properties)
            {
                var propertyName = propertyInfo.Name;
                object[] attrs = propertyInfo.GetCustomAttributes(false);


                if(attrs !=null && attrs.Length > 0)
                {
                    //Ignore "JsonIgnore" Properties
                    var jsonIgnore = attrs.SingleOrDefault(a => a.GetType() == typeof(JsonIgnoreAttribute));
                    // Skipping JsonIgnore properties keeps CurrentConfigVersion out of the
                    // summary, since it only repeats CurrentVersion.
                    if(jsonIgnore != null)
                    {
                        continue;
                    }
                }

                var valueAsObject = propertyInfo.GetValue(this);
                // Null properties are left out entirely rather than printed as empty.
                if (valueAsObject != null)
                {
                    sb.AppendLine(propertyName + ": " + valueAsObject.ToString());
                }
            }    

            return sb.ToString();
        }
    }

}
