/*
 * Turns a relative API path and an optional filter object into the request path. After the
 * trailing slash, each public property of the filter is read by reflection and appended as a query
 * parameter. Properties carrying Newtonsoft's JsonIgnore are skipped, as are values that are null
 * or an int equal to 0.
 */
using QUALARA.Mobile.App.Apis.ConfigService.Api.Exceptions;
using System;
using System.Linq;
using System.Text;

namespace QUALARA.Mobile.App.Apis.ConfigService.Api
{
    internal static class PathBuilder
    {
        public static string BuildPath(string baseAddress, RequestOptions requestOptions)
        {
            StringBuilder stringBuilder = new StringBuilder(baseAddress);
            // A trailing slash is always added, so "Config/LatestAvailableQUALARAConfig" becomes
            // "Config/LatestAvailableQUALARAConfig/".
            if (!stringBuilder.ToString().EndsWith("/"))
            {
                stringBuilder.Append("/");
            }

            if (requestOptions?.CustomData != null)
            {
                var properties = requestOptions.CustomData.GetType().GetProperties();
                foreach (var prop in properties)
                {
                    // Names are lower-cased with the current culture, so a property MaxCount is
                    // sent as maxcount.
                    var name = prop.Name.ToLower();
                    var attributes = prop.GetCustomAttributes(inherit: false);
                    if (attributes != null && attributes.Length > 0 && attributes.SingleOrDefault(a => a.GetType() == typeof(Newtonsoft.Json.JsonIgnoreAttribute)) != null)
                    {
                        continue;
                    }
                    var value = prop.GetValue(requestOptions.CustomData);
                    // Zero counts as unset only for int: a long 0, a double 0.0, false or an
                    // enum's zero value are still written.
                    if (value != null && (!(value is int) || (int)value != default))
                    {
                        // Values are written with ToString and URL-encoded by AddQueryParam.
                        stringBuilder.AddQueryParam(name.ToString(), value);
                    }
                }
            }

            return stringBuilder.ToString();
        }
    }
}
