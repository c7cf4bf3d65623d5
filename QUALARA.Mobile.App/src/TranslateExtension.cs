/*
 * Provides a XAML markup extension that looks up the Text key through TranslationService. It
 * returns an empty string for a blank key, and the key itself when no translation is found.
 */
using System;
using System.Globalization;

using QUALARA.Mobile.App.Services;

using FennozoRes = QUALARA.Fennozo.Resources.Mobile.ResourceMobile;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;


namespace QUALARA.Mobile.App
{
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        readonly CultureInfo ci;

        public TranslateExtension()
        {
            // The resource culture is captured only on iOS and Android. On other platforms ci
            // stays null when it is passed to TranslationService.GetInstance.
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS ||
                Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
            {
                ci = FennozoRes.Culture;
            }
        }

        public string Text { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (string.IsNullOrWhiteSpace(Text))
                return string.Empty;

            var selectedLanguage = TranslationService.GetInstance(ci);
            var translation = selectedLanguage.GetTranslation(Text);

            // The key is shown as a fallback, so a missing translation is visible in the UI.
            if (translation == null)
            {
                translation = Text;
            }

            return translation;
        }
    }
}
