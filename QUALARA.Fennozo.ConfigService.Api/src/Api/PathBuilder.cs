using QUALARA.Fennozo.ConfigService.Api.Extensions;
using System.Linq;
using System.Reflection;
using System.Text;

namespace QUALARA.Fennozo.ConfigService.Api.Api
{
    /// <summary>
    /// Helper class to build API url path
    /// </summary>
    internal static class PathBuilder
    {
        /// <summary>
        /// Builds the path based on query string parameters available in the request option.
        /// </summary>
        /// <param name="baseAddress">The base address.</param>
        /// <param name="requestOptions">The request options.</param>
        /// <returns>System.string.</returns>
        public static string BuildPath(string baseAddress, RequestOptions requestOptions)
        {
            var url = new StringBuilder(baseAddress);
            // The slash is added even when there are no parameters.
            if (!url.ToString().EndsWith("/"))
            {
                url.Append("/");
            }

            if (requestOptions != null && requestOptions.CustomData != null)
            {
                // Use reflection to get the object parameters.
                var properties = requestOptions.CustomData.GetType().GetProperties();
                foreach (PropertyInfo property in properties)
                {
                    // Names are lower-cased, so a ModelId property becomes "modelid" in the query.
                    var name = property.Name.ToLower();
                    // Get annotation attributes for the property.
                    var annotations = property.GetCustomAttributes(false);
                    if (annotations != null && annotations.Length > 0)
                    {
                        // check whether the ignore attribute has been applied to the property.
                        var ignoreProperty = annotations.SingleOrDefault(a => a.GetType() == typeof(Newtonsoft.Json.JsonIgnoreAttribute));
                        // SingleOrDefault throws if a property carries more than one JsonIgnore
                        // attribute.
                        if (ignoreProperty != null) continue;
                    }

                    var value = property.GetValue(requestOptions.CustomData);
                    if (value != null)
                    {
                        // Only int zero is treated as unset and skipped; null values are skipped
                        // too, while zero of other numeric types and false are still sent.
                        if (value is int && (int)value == 0)
                        {
                            continue;
                        }
                        url.AddQueryParam(name, value);
                    }
                }
            }

            return url.ToString();
        }
    }
}
