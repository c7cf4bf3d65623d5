using System;
using System.Text;

namespace QUALARA.Mobile.App.Apis.UpdateService.Api
{
    internal static class QueryStringExtensions
    {
        /// <summary>
        /// Values are URL-encoded, so spaces or '&amp;' inside a value stay part of it.
        /// </summary>
        public static string AddQueryParam(this StringBuilder original, string name, object? value)
        {
            original.Append(original.ToString().Contains("?") ? "&" : "?");
            original.Append($"{name}={Uri.EscapeDataString($"{value}")}");
            return original.ToString();
        }
    }
}
