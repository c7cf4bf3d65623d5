/*
 * Appends one name=value pair, using ? for the first pair and & after it; only the value is
 * escaped, so "x y" becomes x%20y.
 */
using System;
using System.Text;

namespace QUALARA.Mobile.App.Apis.ConfigService.Api
{
    internal static class QueryStringExtensions
    {
        public static string AddQueryParam(this StringBuilder original, string name, object value)
        {
            original.Append(original.ToString().Contains("?") ? "&" : "?");
            original.Append($"{name}={Uri.EscapeDataString($"{value}")}");
            return original.ToString();
        }
    }
}
