/*
 * Record pairing a country with its actions and a plate regex pattern.
 */
using System.Collections.Generic;
using QUALARA.Fennozo.Globals.Enums;

namespace QUALARA.Mobile.App.Apis.VRS.Models;

public sealed record VisSupportedCountry(
    string CountryName,
    QUALARACountry CountryId,
    List<VisAction> VisActions,
    string ValidPlateRegexPattern)
{
    /// <summary>
    /// Gives empty strings, a new empty list and the default country id, so no member starts null.
    /// </summary>
    public VisSupportedCountry() :
        this(string.Empty, default, [], "")
    {
    }
}
