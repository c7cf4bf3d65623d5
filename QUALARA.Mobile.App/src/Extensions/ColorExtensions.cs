using System.Collections.Generic;
using System.Linq;
using Color = Microsoft.Maui.Graphics.Color;

namespace QUALARA.Mobile.App.Extensions
{
    public static class ColorExtensions
    {
        /// <summary>
        /// Get the hex representation of a maui color
        /// </summary>
        /// <param name="color">This maui color object to transform</param>
        /// <returns>A six length hex color representation including the leading '#'. E.g. "#0A12E3"</returns>
        public static string ToSixLengthHex(this Color color)
        {
            // Get the eight length hex from MAUIs Color.ToHex() method
            var hex = color.ToHex();

            // Remove the first two numbers as we only want 6 length hex values
            // and they are not included within the hex attributes anyway
            hex = hex.Remove(0, 3);

            // The slice after Remove keeps what follows the first three characters, so the alpha
            // part is dropped, e.g. "#FF0A12E3" becomes "#0A12E3".
            return "#" + hex;
        }
    }
}
