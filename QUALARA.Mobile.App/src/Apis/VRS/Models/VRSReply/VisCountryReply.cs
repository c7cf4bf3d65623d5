/*
 * Maps country and plate-type names in XML replies to enum members. XmlSerializer reads and writes
 * each member by the string in its XmlEnum attribute, not by its member name, so CNTR_HEB travels
 * as "Israel" and CNTR_OTHER as "Unknown". Only CNTR_OTHER has an explicit value (0), and each
 * later member takes the previous value plus one, so inserting or reordering members shifts the
 * number of every member after it. If a reply holds text that matches no XmlEnum string,
 * XmlSerializer throws rather than falling back to CNTR_OTHER.
 */
using System.Xml.Serialization;

namespace QUALARA.Mobile.App.Apis.VRS.Models.VRSReply;

/// <summary>
/// Enumeration to identify the country / license plate type
/// </summary>
public enum VisCountryReply
{
    /// <summary>CNTR_OTHER</summary>
    [XmlEnum("Unknown")]
    CNTR_OTHER = 0,
    /// <summary>CNTR_NLD</summary>
    [XmlEnum("Netherlands")]
    CNTR_NLD,
    /// <summary>CNTR_BEL</summary>
    [XmlEnum("Belgium")]
    CNTR_BEL,
    /// <summary>CNTR_USA</summary>
    [XmlEnum("UnitedStates")]
    CNTR_USA,
    /// <summary>CNTR_UK</summary>
    [XmlEnum("UnitedKingdom")]
    CNTR_UK,
    /// <summary>CNTR_GER</summary>
    [XmlEnum("Germany")]
    CNTR_GER,
    /// <summary>CNTR_FRA</summary>
    [XmlEnum("France")]
    CNTR_FRA,
    /// <summary>CNTR_ESP</summary>
    [XmlEnum("Spain")]
    CNTR_ESP,
    /// <summary>CNTR_POR</summary>
    [XmlEnum("Portugal")]
    CNTR_POR,
    /// <summary>CNTR_ITA</summary>
    [XmlEnum("Italy")]
    CNTR_ITA,
    /// <summary>CNTR_POL</summary>
    [XmlEnum("Poland")]
    CNTR_POL,
    /// <summary>CNTR_CZR</summary>
    [XmlEnum("Czechia")]
    CNTR_CZR,
    /// <summary>CNTR_SWE</summary>
    [XmlEnum("Sweden")]
    CNTR_SWE,
    /// <summary>CNTR_DEN</summary>
    [XmlEnum("Denmark")]
    CNTR_DEN,
    /// <summary>CNTR_NOR</summary>
    [XmlEnum("Norway")]
    CNTR_NOR,
    /// <summary>CNTR_FIN</summary>
    [XmlEnum("Finland")]
    CNTR_FIN,
    /// <summary>CNTR_HUN</summary>
    [XmlEnum("Hungary")]
    CNTR_HUN,
    /// <summary>
    /// CNTR_HRV follows Hungary, so it counts on to 17 (CNTR_OTHER 0, CNTR_NLD 1, … CNTR_HUN 16),
    /// and its XML text is "Croatia".
    /// </summary>
    [XmlEnum("Croatia")]
    CNTR_HRV,
    /// <summary>CNTR_HEB</summary>
    [XmlEnum("Israel")]
    CNTR_HEB,
    /// <summary>CNTR_SLV</summary>
    [XmlEnum("Slovenia")]
    CNTR_SLV,
    /// <summary>CNTR_RUS</summary>
    [XmlEnum("Russia")]
    CNTR_RUS,
    /// <summary>CNTR_CHE</summary>
    [XmlEnum("Switzerland")]
    CNTR_CHE,
    /// <summary>CNTR_CAN</summary>
    [XmlEnum("Canada")]
    CNTR_CAN,
    /// <summary>CNTR_UAE</summary>
    [XmlEnum("UnitedArabEmirates")]
    CNTR_UAE,
    /// <summary>CNTR_AUS</summary>
    [XmlEnum("Australia")]
    CNTR_AUS,
    /// <summary>CNTR_NZL</summary>
    [XmlEnum("NewZealand")]
    CNTR_NZL,
    /// <summary>CNTR_ZAF</summary>
    [XmlEnum("SouthAfrica")]
    CNTR_ZAF,
    /// <summary>CNTR_BRA</summary>
    [XmlEnum("Brazil")]
    CNTR_BRA,
    /// <summary>CNTR_LIE</summary>
    [XmlEnum("Liechtenstein")]
    CNTR_LIE,
    /// <summary>CNTR_UKR</summary>
    [XmlEnum("Ukraine")]
    CNTR_UKR,
    /// <summary>CNTR_AUT</summary>
    [XmlEnum("Austria")]
    CNTR_AUT,
    /// <summary>CNTR_FRO</summary>
    [XmlEnum("FaroeIslands")]
    CNTR_FRO,
    /// <summary>GlobalDat</summary>
    [XmlEnum("GlobalDat")]
    GlobalDat
}
