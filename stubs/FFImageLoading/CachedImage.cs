// Stand-in for FFImageLoading.Forms.CachedImage (cached image view, not served): a plain Xamarin.Forms Image.
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
    }
}
