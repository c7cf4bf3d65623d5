using QUALARA.Mobile.App.Apis.VRS.Models.VRSReply;
using QUALARA.Fennozo.Globals.Enums;

namespace QUALARA.Mobile.App.Apis.VRS.Api;

/// <summary>
/// Defines a contract for table of supported countries and states.
/// </summary>
public interface IVisSupportedCountriesApi
{
    /// <summary>
    /// Gets the supported countries for the specified license code.
    /// The data is populated in the <see cref="IVrsDataReply.Results"/> property.
    /// </summary>
    /// <param name="licenseCode">The license code.</param>
    /// <param name="language">The language.</param>
    Task<VisSupportedCountriesReply> RequestVisSupportedCountries(string licenseCode, QUALARALocale language);
}
