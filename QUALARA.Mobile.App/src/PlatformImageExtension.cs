using System;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace QUALARA.Mobile.App.Extensions
{
    /// <summary>
    /// The platform's file name of an app image given by its plain name, e.g. "home": Android and
    /// iOS keep it as "home.png" among the app's resources, UWP under "Assets/".
    /// </summary>
    [Preserve(AllMembers = true)]
    [ContentProperty("SourceImage")]
    public class PlatformImageExtension : IMarkupExtension<string>
    {
        public string SourceImage { get; set; }

        public string ProvideValue(IServiceProvider serviceProvider)
        {
            if (SourceImage == null)
            {
                return null;
            }

            return Device.RuntimePlatform == Device.UWP ? $"Assets/{SourceImage}.png" : $"{SourceImage}.png";
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
