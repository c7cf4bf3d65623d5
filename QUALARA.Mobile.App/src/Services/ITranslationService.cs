/*
 * Declares key-based lookup of resources that follows a selected culture, with PropertyChanged for
 * change notification.
 */
using System.ComponentModel;
using System.Globalization;

namespace QUALARA.Mobile.App.Services
{
    public interface ITranslationService
    {
        event PropertyChangedEventHandler PropertyChanged;
        void UpdateCulture(CultureInfo info);
        object this[string resourceKey] { get; }
    }
}
