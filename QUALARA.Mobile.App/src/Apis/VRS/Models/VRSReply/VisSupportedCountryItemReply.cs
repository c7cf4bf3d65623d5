/*
 * Holds one supported-country entry as an immutable record that XmlSerializer can read: a country
 * name, a country enum value, an array of actions and a regex pattern string for valid plates.
 */
namespace QUALARA.Mobile.App.Apis.VRS.Models.VRSReply
{
    using System.Xml.Serialization;
    using System;


    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public sealed record VisSupportedCountryItemReply
    {
        public VisSupportedCountryItemReply(string CountryName, VisCountryReply CountryId, VisActionReply[] VisActions, string ValidPlateRegexPattern)
        {
            this.CountryName = CountryName;
            this.CountryId = CountryId;
            this.VisActions = VisActions;
            this.ValidPlateRegexPattern = ValidPlateRegexPattern;
        }

        /// <summary>
        /// XmlSerializer needs a parameterless constructor; it chains to the main one so no
        /// property starts null, giving empty strings, CNTR_OTHER and an empty action array.
        /// </summary>
        public VisSupportedCountryItemReply() : this(string.Empty, VisCountryReply.CNTR_OTHER, [], "")
        {
        }

        [System.Xml.Serialization.XmlElementAttribute("CountryName")]
        public string CountryName { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("CountryId")]
        public VisCountryReply CountryId { get; init; }

        /// <summary>
        /// Items sit inside a wrapper element named VisActions, each as a VisAction child, and
        /// IsNullable=false stops null items being written as nil elements.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("VisAction", IsNullable=false)]
        public VisActionReply[] VisActions { get; init; }

        [System.Xml.Serialization.XmlElementAttribute("ValidPlateRegexPattern")]
        public string ValidPlateRegexPattern { get; init; }
    }
}
