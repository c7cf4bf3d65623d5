using System.ComponentModel;
using System.Globalization;
using QUALARA.Fennozo.Resources.Mobile;

namespace QUALARA.Mobile.App.Services
{
    /// <summary>
    /// One shared instance that looks texts up in ResourceMobile for its culture; a missing key
    /// gives null.
    /// </summary>
    public class TranslationService : ITranslationService
    {
        private static TranslationService _instance;
        private CultureInfo _culture;

        public event PropertyChangedEventHandler PropertyChanged;

        private TranslationService(CultureInfo culture)
        {
            _culture = culture;
        }

        /// <summary>
        /// The culture is used only when the instance is first made; UpdateCulture changes it later.
        /// </summary>
        public static TranslationService GetInstance(CultureInfo culture)
        {
            return _instance ?? (_instance = new TranslationService(culture));
        }

        public object this[string resourceKey] => GetTranslation(resourceKey);

        public string GetTranslation(string resourceKey)
        {
            return ResourceMobile.ResourceManager.GetString(resourceKey, _culture);
        }

        public void UpdateCulture(CultureInfo info)
        {
            _culture = info;
            // An empty name tells bindings that every indexed text changed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
        }
    }
}
