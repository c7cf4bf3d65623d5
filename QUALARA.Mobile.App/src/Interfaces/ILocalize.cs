using System;
using System.Globalization;

namespace QUALARA.Mobile.App.Interfaces
{
    /// <summary>
    /// The platform's language and region.
    /// </summary>
    public interface ILocalize
    {
        void SetLocale(CultureInfo ci);

        CultureInfo GetLocale();

        string GetRegionCode();

        CultureInfo GetCurrentCultureInfo();
    }

    /// <summary>
    /// A platform culture tag split into its language and region parts, e.g. "de-CH" or "de_CH".
    /// </summary>
    public class PlatformCulture
    {
        public PlatformCulture(string platformCultureString)
        {
            if (string.IsNullOrEmpty(platformCultureString))
                throw new ArgumentException("Expected culture identifier", nameof(platformCultureString));

            var parts = platformCultureString.Replace("_", "-").Split('-');
            LanguageCode = parts[0];
            LocaleCode = parts.Length > 1 ? parts[1] : string.Empty;
        }

        public string LanguageCode { get; }

        public string LocaleCode { get; }
    }
}
