/*
 * Turns a base path and an optional filter object into a request path with a query string. It
 * reads the object's public properties through reflection and adds one lowercased key for each
 * usable value.
 */
using System.Linq;
using System.Reflection;
using System.Text;

namespace QUALARA.Mobile.App.Apis.UpdateService.Api
{
    internal static class PathBuilder
    {
        public static string BuildPath(string baseAddress, RequestOptions? requestOptions)
        {
            var queryString = new StringBuilder(baseAddress);

            // A trailing slash always comes before the query, so "Update/AvailableUpdates" becomes
            // "Update/AvailableUpdates/?...".
            if (!queryString.ToString().EndsWith("/"))
            {
                queryString.Append("/");
            }
            if (requestOptions?.CustomData != null)
            {
                var properties = requestOptions.CustomData.GetType().GetProperties();

                foreach (var prop in properties)
                {
                    var key = prop.Name.ToLower();
                    var attributes = prop.GetCustomAttributes(false);

                    if (attributes.Length > 0)
                    {
                        // Properties marked with Newtonsoft's JsonIgnore are left out of the
                        // query.
                        var notused = attributes.SingleOrDefault(a => a.GetType() == typeof(Newtonsoft.Json.JsonIgnoreAttribute));
                        if (notused != null) continue;
                    }

                    var value = prop.GetValue(requestOptions!.CustomData! ,null)!;

                    if(value != null)
                    {
                        // Null values and int values of zero are both skipped. For example, a
                        // property Year = 0 is not sent at all.
                        if(value is int && (int)value == 0) continue;
                        queryString.AddQueryParam(key, value);
                    }
                }
            }
            return queryString.ToString();
        }
    }
}
