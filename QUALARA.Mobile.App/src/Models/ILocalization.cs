using Localization;

namespace QUALARA.Mobile.App.Models;

/// <summary>
/// Localization interface
/// </summary>
public interface ILocalization
{
    /// <summary>
    /// get localization parameters for SE, FR, IT, and DE
    /// </summary>
    LocalizationParameters GetLocalizationParameters();
}
