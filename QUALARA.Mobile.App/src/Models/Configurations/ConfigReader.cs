/*
 * Base for readers that load an EmbeddedConfigFile and also pull single values out of the raw JSON
 * without deserialising the whole file. Subclasses supply the text through GetRawJson. The public
 * getters fetch it again on every call, return a default when it is blank, and otherwise pass it
 * to the protected parsers, which walk the ConfigInfo and LicenceInfo sections with JObject.
 * ReadCurrentConfigFile is a shared helper for readers backed by a file path.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using QUALARA.Mobile.App.Models.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace QUALARA.Mobile.App.Models.Configurations
{
    public abstract class ConfigReader
    {
        public abstract EmbeddedConfigFile ReadConfigFile();

        protected abstract string GetRawJson();

        /// <summary>
        /// Returns null when the file does not exist; a file that exists but holds invalid JSON
        /// makes the deserialiser throw, since nothing here catches it.
        /// </summary>
        protected EmbeddedConfigFile ReadCurrentConfigFile(string pathToCurrentFile)
        {
            EmbeddedConfigFile config = null;

            // Check if exists
            if (File.Exists(pathToCurrentFile))
            {
                using (StreamReader r = new StreamReader(pathToCurrentFile))
                {
                    string json = r.ReadToEnd();
                    config = JsonConvert.DeserializeObject<EmbeddedConfigFile>(json);
                }
            }

            // return config
            return config;
        }

        /// <summary>
        /// Blank or missing JSON falls back to RESOURCE, the same default the parser uses when the
        /// key is absent.
        /// </summary>
        public virtual ConfigReaderType GetUpdateReaderType()
        {
            string rawJson = GetRawJson();

            if (!string.IsNullOrWhiteSpace(rawJson))
                return ParseUpdateReaderType(rawJson);

            return ConfigReaderType.RESOURCE;
        }

        /// <summary>
        /// Returns null when there is no JSON, and callers treat null as "no usable version".
        /// </summary>
        public virtual Version GetConfigFileVersion()
        {
            string rawJson = GetRawJson();

            if (!string.IsNullOrWhiteSpace(rawJson))
                return ParseConfigFileVersion(rawJson);

            return null;
        }
        /// <summary>
        /// Returns an empty string rather than null when there is no JSON, so callers can call
        /// Equals on the result directly.
        /// </summary>
        public virtual string GetConfigLicenceCode()
        {
            string rawJson = GetRawJson();

            if (!string.IsNullOrWhiteSpace(rawJson))
                return ParseConfigFileLicenceCode(rawJson);

            return string.Empty;
        }

        #region Parsers

        protected virtual ConfigReaderType ParseUpdateReaderType(string rawJson)
        {
            string updateConfigReader = string.Empty;

            if (!string.IsNullOrWhiteSpace(rawJson))
            {
                // Enum.Parse below is case-sensitive and throws on a name that is not a
                // ConfigReaderType member, so the stored value must match a member name exactly.
                var token = JObject.Parse(rawJson).SelectToken("ConfigInfo")["UpdateConfigReader"];

                if (token != null)
                {
                    updateConfigReader = token.ToString();

                    if (!string.IsNullOrWhiteSpace(updateConfigReader))
                        return (ConfigReaderType)Enum.Parse(typeof(ConfigReaderType), updateConfigReader);
                }
            }

            return ConfigReaderType.RESOURCE;
        }

        protected virtual Version ParseConfigFileVersion(string rawJson)
        {
            string stringVersion = string.Empty;

            if (!string.IsNullOrWhiteSpace(rawJson))
            {
                var token = JObject.Parse(rawJson).SelectToken("ConfigInfo")["ConfigVersion"];

                if (token != null)
                {
                    // The Version constructor throws on a string that is not a dotted version such
                    // as "1.2.0", and that exception reaches the caller.
                    return new Version(token.Value<string>());
                }
            }

            return null;
        }

        /// <summary>
        /// Reduces LicenceInfo.IDCode to an 8-character code so that codes from different readers
        /// can be compared. A trimmed code of 8 characters is returned as is. A 25- or 29-character
        /// code keeps 8 characters at fixed zero-based positions. Any other length gives an empty
        /// string.
        /// </summary>
        protected virtual string ParseConfigFileLicenceCode(string rawJson)
        {
            StringBuilder sb = new StringBuilder();
            string idCode = string.Empty;

            if (!string.IsNullOrWhiteSpace(rawJson))
            {
                var token = JObject.Parse(rawJson).SelectToken("LicenceInfo")["IDCode"];

                if (token != null)
                {
                    idCode = token.Value<string>();

                    if (idCode.Trim().Length == 8)
                    {
                        return idCode.Trim();
                    }
                    else if (idCode.Trim().Length == 25)
                    {
                        // Takes positions 1, 3, 5, 9, 12, 17, 20 and 24, ending on the last
                        // character. For example "ABCDEFGHIJKLMNOPQRSTUVWXY" gives "BDFJMRUY".
                        char[] actionCodeArray = idCode.Trim().ToArray();

                        sb.Append(actionCodeArray.ElementAt(1));
                        sb.Append(actionCodeArray.ElementAt(3));
                        sb.Append(actionCodeArray.ElementAt(5));
                        sb.Append(actionCodeArray.ElementAt(9));
                        sb.Append(actionCodeArray.ElementAt(12));
                        sb.Append(actionCodeArray.ElementAt(17));
                        sb.Append(actionCodeArray.ElementAt(20));
                        sb.Append(actionCodeArray.ElementAt(24));

                        return sb.ToString();
                    }
                    else if (idCode.Trim().Length == 29)
                    {
                        // Takes positions 1, 3, 6, 10, 14, 20, 24 and 28, again ending on the last
                        // character. For example "ABCDEFGHIJKLMNOPQRSTUVWXYZ012" gives "BDGKOUY2".
                        char[] actionCodeArray = idCode.Trim().ToArray();

                        sb.Append(actionCodeArray.ElementAt(1));
                        sb.Append(actionCodeArray.ElementAt(3));
                        sb.Append(actionCodeArray.ElementAt(6));
                        sb.Append(actionCodeArray.ElementAt(10));
                        sb.Append(actionCodeArray.ElementAt(14));
                        sb.Append(actionCodeArray.ElementAt(20));
                        sb.Append(actionCodeArray.ElementAt(24));
                        sb.Append(actionCodeArray.ElementAt(28));

                        return sb.ToString();
                    }
                }
            }

            return string.Empty;
        }

        #endregion
    }
}
