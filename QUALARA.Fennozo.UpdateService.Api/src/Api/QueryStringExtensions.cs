using System;
using System.Text;

namespace QUALARA.Fennozo.UpdateService.Api.Api
{
    internal static class QueryStringExtensions
    {
        /// <summary>
        /// Chooses '?' for the first parameter and '&amp;' afterwards, by scanning the whole
        /// builder each time.
        /// </summary>
        public static string AddQueryParam(this StringBuilder original, string name, object value)
        {
            //when url doesn't contain '?' we need to mark the beggining of the parameters
            if (original.ToString().Contains("?"))
            {
                original.Append("&");
            }
            else
            {
                original.Append("?");
            }

            // For example name "model", value 5 gives "?model=5" or "&model=5".
            original.Append($"{name}={Uri.EscapeDataString($"{value}")}");

            return original.ToString();
        }
    }
}
