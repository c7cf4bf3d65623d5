/*
 * Joins a base URL and path segments, putting one slash after the base and between segments.
 */
using System;
using System.Linq;
using System.Text;

namespace QUALARA.Mobile.App.Droid
{
    class PathUrlBuilder
    {
        public static string CreateCompleteUrlPath(string baseUrl, params string[] pathComponents)
        {
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(baseUrl) &&
                pathComponents != null &&
                pathComponents.Count() > 0)
            {
                sb.Append(baseUrl);

                if (!baseUrl.EndsWith("/"))
                {
                    sb.Append("/");
                }

                if (pathComponents != null && pathComponents.Length > 0)
                {
                    var first = true;
                    foreach (var component in pathComponents)
                    {
                        sb.Append((first ? string.Empty : "/") + component);
                        first = false;
                    }
                }
            }

            return sb.ToString();
        }
    }
}
