/*
 * Turns a relative request path plus an optional filter object into a URL with a query string.
 * BuildPath forces a trailing slash, then walks the filter's public properties by reflection. It
 * skips those marked JsonIgnore, null values and int zeros, and hands each remaining name and
 * value to AddQueryParam. For example, path "Update/AvailableUpdates" with a property Count = 3
 * gives "Update/AvailableUpdates/?count=3".
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;

using QUALARA.Fennozo.UpdateService.Api.Extensions;

using Newtonsoft.Json;

namespace QUALARA.Fennozo.UpdateService.Api.Api
{
    internal static class PathBuilder
    {
        public static string BuildPath(string baseAddress, RequestOptions requestOptions)
        {
            var stringBuilder = new StringBuilder(baseAddress);
            //When url doesn't end with '/', will return 404 for APIs Post or Put
            if (!stringBuilder.ToString().EndsWith("/"))
            {
                stringBuilder.Append("/");
            }

            if (requestOptions?.CustomData != null)
            {
                foreach (PropertyInfo p in requestOptions.CustomData.GetType().GetProperties())
                {
                    // Names are lowercased as they stand, so Count becomes count.
                    string name = p.Name.ToLower();

                    var customAttribute = p.GetCustomAttributes(false);
                    if (customAttribute != null && customAttribute.Length > 0)
                    {
                        var hasAttribute = customAttribute.SingleOrDefault(a => a.GetType() == typeof(JsonIgnoreAttribute));
                        if (hasAttribute != null)
                        {
                            continue;
                        }
                    }

                    object value = p.GetValue(requestOptions.CustomData);
                    if (value != null)
                    {
                        // An int property equal to 0 is treated as unset and left out; only a
                        // boxed int is checked, so a zero of another numeric or enum type is still
                        // sent.
                        if (!(value is int) || (int)value != 0)
                        {
                            // Values are written with ToString and URL-encoded by AddQueryParam.
                            stringBuilder.AddQueryParam(name, value);
                        }                        
                    }
                }
            }

            return stringBuilder.ToString();
        }               
    }
}
