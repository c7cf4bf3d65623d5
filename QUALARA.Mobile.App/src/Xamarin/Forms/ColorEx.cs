/*
 * Turns a Color into a "#RRGGBB" string without the alpha channel.
 */
using Xamarin.Forms;

namespace Xamarin.Forms
{
    public static class ColorEx
    {
        public static string ToSixLengthHex(this Color color)
        {
            var hex = color.ToHex();
            // ToHex gives "#AARRGGBB". Removing the first three characters drops "#" and the alpha
            // pair, so "#FF0069B3" becomes "#0069B3".
            return "#" + hex.Remove(0, 3);
        }
    }
}
