using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using QUALARA.Fennozo.Globals;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models.Enums;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// Small helpers shared by the models and view models: navigation, main-thread calls, database
    /// version checks and the language abbreviation the database queries use.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Creates a page of the given type and pushes it; with clearStack the navigation stack is
        /// first cleared down to its root page.
        /// </summary>
        public static async Task ActivatePage(Type pageType, bool clearStack)
        {
            if (clearStack)
            {
                ClearNavigationStack();
            }
            var page = (Page)Activator.CreateInstance(pageType);
            await Application.Current.MainPage.Navigation.PushAsync(page);
        }

        /// <summary>
        /// Removes every page between the root page and the current page.
        /// </summary>
        public static void ClearNavigationStack()
        {
            var navigation = Application.Current.MainPage.Navigation;
            foreach (var page in navigation.NavigationStack.Skip(1).Take(navigation.NavigationStack.Count - 2).ToList())
            {
                navigation.RemovePage(page);
            }
        }

        public static Task BeginInvokeOnMainThreadAsync(Func<Task> action)
        {
            return Device.InvokeOnMainThreadAsync(action);
        }

        public static Task DelayTask(int milliseconds)
        {
            return Task.Delay(milliseconds);
        }

        /// <summary>
        /// Compares two database versions of the form "31-Jan-2020-01" (release date and number of
        /// that day) or numbered ones (e.g. "42"), which come after all dated ones; an unreadable
        /// version throws FormatException.
        /// </summary>
        public static int CompareQualaraDatabaseVersions(string version1, string version2)
        {
            return ParseVersion(version1).CompareTo(ParseVersion(version2));
        }

        private static (DateTime, int) ParseVersion(string version)
        {
            if (int.TryParse(version, NumberStyles.None, CultureInfo.InvariantCulture, out int number))
                return (DateTime.MaxValue, number);
            int last = version.LastIndexOf('-');
            var date = DateTime.ParseExact(version.Substring(0, last), "dd-MMM-yyyy", CultureInfo.InvariantCulture);
            return (date, int.Parse(version.Substring(last + 1), CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The language abbreviation of the database columns: the given one, or that of the
        /// configured QUALARA language in lower case. Databases up to 31-Jan-2020-01 have no
        /// Ukrainian texts, so they fall back to English.
        /// </summary>
        public static string GetCompatibleLanguageAbbreviation(string la = null)
        {
            string selected = la;
            if (string.IsNullOrWhiteSpace(la))
            {
                selected = new Language().LanguageList.Single(s => s.LanguageLocale == SystemSettings.Instance.QUALARA_Language)
                    .LanguageAbbreviation.ToLower();
            }
            if (CompareQualaraDatabaseVersions(QUALARAFunctions.DBVersion, "31-Jan-2020-01") <= 0 && selected.Equals("UKR", StringComparison.InvariantCultureIgnoreCase))
            {
                selected = "enu";
            }
            return selected;
        }

        /// <summary>
        /// QR codes are in databases newer than 31-Jan-2020-01; an unreadable version counts as
        /// not compatible.
        /// </summary>
        public static bool IsQRCodeCompatibleDatabase()
        {
            try
            {
                return CompareQualaraDatabaseVersions(QUALARAFunctions.DBVersion, "31-Jan-2020-01") > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The app's internal Temp folder, created when missing.
        /// </summary>
        public static Task<string> GetInternalTempStoragePath(ILocalStorage localStorage)
        {
            return localStorage.GetSubFolderPathAsync(StorageType.STORAGE_LOCAL, "Temp", true);
        }

        /// <summary>
        /// The Temp folder on a removable card, below the app's folder on that card.
        /// </summary>
        public static string GetRemovableExternalTempStoragePath(string externalFilesDir)
        {
            return System.IO.Path.Combine(externalFilesDir, "Temp");
        }
    }
}
