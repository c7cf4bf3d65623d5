/*
 * Joins a base URL and path parts with slashes between them. If the base is null or empty, or no
 * parts are given, the result is an empty string.
 */
using System.Text;

namespace QUALARA.Mobile.App.Droid;

internal class PathUrlBuilder
{
    public static string CreateCompleteUrlPath(string baseUrl, params string[] pathComponents)
    {
        StringBuilder stringBuilder = new StringBuilder();

        if (!string.IsNullOrEmpty(baseUrl) && pathComponents != null && pathComponents.Count() > 0)
        {
            stringBuilder.Append(baseUrl);

            if (!baseUrl.EndsWith("/"))
            {
                stringBuilder.Append("/");
            }

            if (pathComponents != null && pathComponents.Length > 0)
            {
                foreach (string pathComponent in pathComponents)
                {
                    if (stringBuilder[stringBuilder.Length - 1] != '/')
                    {
                        stringBuilder.Append("/");
                    }
                    stringBuilder.Append(pathComponent);
                }
            }
        }
        return stringBuilder.ToString();
    }
}
