/*
 * Provides a XAML markup extension that turns a resource name into an ImageSource loaded from the
 * embedded resources of the assembly containing MainPage.
 */
using System;
using System.Reflection;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

using QUALARA.Mobile.App.Views;

namespace QUALARA.Mobile.App
{
    [Preserve(AllMembers = true)]    
    [ContentProperty("Source")]
    public class ImageResourceExtension : IMarkupExtension
    {
        public string Source { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            // A null Source yields no image instead of throwing.
            if (Source == null)
            {
                return null;
            }

            var assembly = typeof(MainPage).GetTypeInfo().Assembly;

            // Source must be the full manifest resource name inside that assembly.
            return global::Xamarin.Forms.ImageSource.FromResource(Source, assembly);
        }        
    }
}
