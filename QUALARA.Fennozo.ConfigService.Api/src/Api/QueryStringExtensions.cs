using System.Runtime.CompilerServices;
using System.Text;

namespace QUALARA.Fennozo.ConfigService.Api.Api
{
    /// <summary>
    /// Class QueryStringExtensions.
    /// </summary>
    internal static class QueryStringExtensions
    {
        /// <summary>
        /// Adds the query parameter with the specified name
        /// </summary>
        /// <param name="original"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string AddQueryParam(this StringBuilder original, string name, object value)
        {
            // The whole builder is searched for "?", so the first parameter gets "?" and later
            // ones "&".
            original.Append(original.ToString().Contains("?") ? "&" : "?");
            // The name is not URL-encoded; the value is written with its default ToString
            // formatting and then URL-encoded.
            original.Append(string.Format("{0}={1}", name, System.Uri.EscapeDataString(System.Convert.ToString(value))));
            return original.ToString();
        }
    }
}
