/*
 * Carries user and organisation identifiers, including a separate target organisation pair, as
 * plain strings under the CountrySpecific configuration section.
 */
namespace QUALARA.Mobile.App.Models.Configurations
{
    public class BelgiumCustomSettings
    {
        public string UserNationalId { get; set; }

        public string UserId { get; set; }

        public string OrganisationCompanyId { get; set; }

        public string OrganisationId { get; set; }

        public string TargetOrganisationCompanyId { get; set; }

        public string TargetOrganisationId { get; set; }
    }
}
