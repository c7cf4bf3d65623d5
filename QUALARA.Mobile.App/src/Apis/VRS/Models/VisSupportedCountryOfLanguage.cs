/*
 * Groups the supported countries fetched for one locale and license code, stamped with the fetch
 * time.
 */
using QUALARA.Fennozo.Globals.Enums;
using System.Collections.Generic;

namespace QUALARA.Mobile.App.Apis.VRS.Models
{
    public sealed record VisSupportedCountryOfLanguage(QUALARALocale Language, string QualaraLicenseCode, List<VisSupportedCountry> VisSupportedCountries, System.DateTime FetchedDataTimestamp);
}
