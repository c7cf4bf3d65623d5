using QUALARA.Mobile.App.Models;
using QUALARA.Fennozo.Globals.Enums;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Services;

/// <summary>
/// Provides functionality for retrieving supported countris that matches a given license code
/// </summary>
public interface IAvailableVisCountriesBusinessService
{
    /// <summary>
    /// Retrieves license plate countries based on a given language and a license code derived from the application settings.
    /// The retrieved countries are also cached to the file system locally.
    /// </summary>
    /// <param name="language">The language in which the returned countries shall be represented</param>
    /// <param name="licenseCode">license code</param>
    /// <returns>A list of license plate countries with locale data matching the given language</returns>
    Task<IReadOnlyList<LPCountry>> GetLicencePlateCountriesAsync(QUALARALocale language, string licenseCode);

    /// <summary>
    /// Retrieves vin code countries based on a given language and a license code  derived from the applications settings.
    /// The retrieved countries are also cached to the file system locally.
    /// </summary>
    /// <param name="language">The language in which the returned countries shall be represented</param>
    /// <param name="licenseCode">license code</param>
    /// <returns>A list of vin code countries with locale data matching the given language</returns>
    Task<IReadOnlyList<VinCountry>> GetVinCountriesAsync(QUALARALocale language, string licenseCode);

    /// <summary>
    /// Eagerly loads locale bound license plate countries from the file system cache, if there is no locale bound cache
    /// available, the default collection of license plate countries is returned
    /// </summary>
    /// <param name="language">The requested locale</param>
    /// <param name="default">The default collection of license plate countries</param>
    IReadOnlyList<LPCountry> EagerLoadLicensePlateCountriesFromFileSystemOrDefault(QUALARALocale language, IEnumerable<LPCountry> @default);

    /// <summary>
    /// Eagerly loads locale bound vin countries from the file system cache, if there is no locale bound cache
    /// available, the default collection of vin countries is returned
    /// </summary>
    /// <param name="language">The locale in which the returned countries shall be represented</param>
    /// <param name="default">The default collection of vin countries</param>
    IReadOnlyList<VinCountry> EagerLoadVinCountriesFromFileSystemOrDefault(QUALARALocale language, IEnumerable<VinCountry> @default);
}
