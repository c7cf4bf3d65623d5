using System.Text;

namespace QUALARA.Mobile.App.Apis.UpdateService.Api
{
    internal static class QueryStringExtensions
    {
        /// <summary>
        /// Values are appended without URL encoding, so spaces or '&amp;' inside a value will
        /// corrupt the query.
        /// </summary>
        public static string AddQueryParam(this StringBuilder original, string name, object? value)
        {
            original.Append(original.ToString().Contains("?") ? "&" : "?");
            original.Append($"{name}={value}");
            return original.ToString();
        }
    }
}
