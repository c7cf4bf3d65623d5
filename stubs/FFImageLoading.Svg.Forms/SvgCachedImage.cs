// Stand-in for FFImageLoading.Svg.Forms.SvgCachedImage (SVG image view, not served): a CachedImage
// (plain Xamarin.Forms Image) whose source is the SVG; no renderer draws it here.
using FFImageLoading.Forms;

namespace FFImageLoading.Svg.Forms
{
    public class SvgCachedImage : CachedImage
    {
    }
}
