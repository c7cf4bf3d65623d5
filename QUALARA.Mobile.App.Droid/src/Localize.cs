/*
 * Maps the Android default locale to a .NET CultureInfo and applies a culture to the current
 * thread. It is registered with the Xamarin.Forms DependencyService as the ILocalize
 * implementation. GetCurrentCultureInfo turns the Java locale form into a hyphenated tag and
 * remaps a few tags .NET does not accept. If .NET still rejects the tag, it tries the language
 * part, then finally "en". SetLocale changes only the calling thread's cultures, so other threads
 * keep theirs.
 */
using System;
using System.Globalization;
using System.Threading;
using QUALARA.Mobile.App.Droid;
using Xamarin.Forms;

[assembly: Dependency(typeof(Localize))]
namespace QUALARA.Mobile.App.Droid
{
    public class Localize : Interfaces.ILocalize
    {
        public void SetLocale(CultureInfo ci)
        {
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
            System.Console.WriteLine("CurrentCulture set: " + ci.Name);
        }

        /// <summary>
        /// Uses the Android-derived culture only when the thread's UI culture is null.
        /// </summary>
        public CultureInfo GetLocale()
        {
            if (Thread.CurrentThread.CurrentUICulture != null)
            {
                return Thread.CurrentThread.CurrentUICulture;
            }

            return GetCurrentCultureInfo();
        }

        /// <summary>
        /// Always empty; no region is derived on this platform.
        /// </summary>
        public string GetRegionCode()
        {
            return string.Empty;
        }

        public CultureInfo GetCurrentCultureInfo()
        {
            var androidLanguage = string.Empty;
            var netLanguage = string.Empty;

            Java.Util.Locale android = Java.Util.Locale.Default;
            // Example: in_ID becomes in-ID, which AndroidToDotnetLanguage then maps to id-ID.
            androidLanguage = android.ToString().Replace("_", "-"); // turns en_US to en-US
            netLanguage = AndroidToDotnetLanguage(androidLanguage);
            CultureInfo ci = null;
            try
            {
                ci = new CultureInfo(netLanguage);
            }
            catch (CultureNotFoundException exc1)
            {
                // locale not valid .NET culture
                // fallback to first characters
                try
                {
                    // Retries with the LanguageCode from PlatformCulture; if .NET rejects that
                    // too, the inner catch settles on "en".
                    var fallback = ToDotnetFallbackLanguage(new Interfaces.PlatformCulture(netLanguage));
                    System.Console.WriteLine(netLanguage + " failed, trying " + fallback + " (" + exc1.Message + ")");
                    ci = new CultureInfo(fallback);
                }
                catch (CultureNotFoundException exc2)
                {
                    // language not valid .NET culture, use "en" as fallback
                    System.Console.WriteLine(netLanguage + " couldn't be set, using 'en' (" + exc2.Message + ")");
                    ci = new CultureInfo("en");
                }
            }

            return ci;

        }

        /// <summary>
        /// Exact, case-sensitive match table of Android tags that need another .NET name; any other
        /// tag passes through unchanged.
        /// </summary>
        private string AndroidToDotnetLanguage(string androidLanguage)
        {
            System.Console.WriteLine("Android Language:" + androidLanguage);

            var netLanguage = androidLanguage;
            switch (androidLanguage)
            {
                case "ms-BN":   // "Malaysian (Brunei)"
                case "ms-MY":   // "Malaysian (Malaysia)"
                case "ms-SG":   // "Malaysian (Singapore)"
                    netLanguage = "ms"; // closest supported
                    break;
                case "in-ID":  // "Indonesian (Indonesia)"
                    netLanguage = "id-ID"; // Correct code for .NET
                    break;
                case "gsw-CH": // "Schwiizertüütsch (Swiss German)"
                    netLanguage = "de-CH";  // closest supported
                    break;
            }

            System.Console.WriteLine(".NET Language/Locale:" + netLanguage);

            return netLanguage;
        }

        /// <summary>
        /// Used only after the first CultureInfo lookup fails. The result may still be rejected,
        /// which leads to the "en" fallback in the caller.
        /// </summary>
        string ToDotnetFallbackLanguage(Interfaces.PlatformCulture platCulture)
        {
            System.Console.WriteLine(".NET Fallback Language:" + platCulture.LanguageCode);

            var netLanguage = platCulture.LanguageCode;// use the first part of the identifier (two chars, usually);

            switch (platCulture.LanguageCode)
            {
                case "gsw":
                    netLanguage = "de-CH";
                    break;
            }

            System.Console.WriteLine(".NET Fallback Language/Locale:" + netLanguage + " (application-specific)");

            return netLanguage;
        }
    }
}
