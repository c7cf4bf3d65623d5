// Stand-in for FFImageLoading.Forms (image loading library, not served): an image source that
// reads an embedded resource of the given assembly, as a plain Xamarin.Forms StreamImageSource.
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class EmbeddedResourceImageSource : StreamImageSource
    {
        public string ResourceName { get; }

        public Assembly Assembly { get; }

        public EmbeddedResourceImageSource(string resourceName, Assembly assembly)
        {
            ResourceName = resourceName;
            Assembly = assembly;
            Stream = token => Task.FromResult<Stream>(assembly.GetManifestResourceStream(resourceName));
        }
    }
}
