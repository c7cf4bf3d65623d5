/*
 * Base for extra settings that are nested inside the request settings element. GenerateXElement
 * delegates to the ToXElement extension and is virtual so subclasses can build their own element.
 * The BE subclass holds six read-only string identifiers that are set once in its constructor.
 */
using System.Xml.Linq;
using System.Xml.Serialization;
using QUALARA.Mobile.App.Apis.VRS.Models.Extensions;

namespace QUALARA.Mobile.App.Apis.VRS.Models
{
    [XmlRoot(ElementName = Constants.XE_CUSTOM_SETTINGS, Namespace = Constants.XNAMESPACE)]
    public abstract class CustomSettings
    {
        public virtual XElement GenerateXElement()
        {
            return this.ToXElement();
        }
    }

    public class CustomSettingsBE : CustomSettings
    {
        /// <summary>
        /// The parameter order differs from the order the properties are declared in; values are
        /// stored as given, with no null checks.
        /// </summary>
        public CustomSettingsBE(string organisationCompanyId, string organisationId, string targetOrganisationCompanyId,
            string targetOrganisationId, string userId, string userNationalId)
        {
            this.OrganisationCompanyId = organisationCompanyId;
            this.OrganisationId = organisationId;
            this.TargetOrganisationCompanyId = targetOrganisationCompanyId;
            this.TargetOrganisationId = targetOrganisationId;
            this.UserId = userId;
            this.UserNationalId = userNationalId;
        }

        public string UserNationalId { get; }

        public string UserId { get; }

        public string OrganisationCompanyId { get; }

        public string OrganisationId { get; }
        public string TargetOrganisationCompanyId { get; }

        public string TargetOrganisationId { get; }
    }
}
