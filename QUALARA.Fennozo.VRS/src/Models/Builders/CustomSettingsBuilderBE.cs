/*
 * Collects six string identifiers for a user and for source and target organisations, then turns
 * them into a CustomSettingsBE. Each setter overwrites its field and returns the same builder for
 * chaining, so calls may come in any order and may repeat, and the last value wins.
 */
namespace QUALARA.Fennozo.VRS.Models.Builders
{
    public class CustomSettingsBuilderBE : CustomSettingsBuilder<CustomSettingsBE, CustomSettingsBuilderBE>
    {
        /// <summary>
        /// Each field stays null until its setter runs, and Build passes those nulls through
        /// unchanged.
        /// </summary>
        private string _userNationalId;
        private string _userId;
        private string _organisationCompanyId;
        private string _organisationId;
        private string _targetOrganisationCompanyId;
        private string _targetOrganisationId;

        public virtual CustomSettingsBuilderBE SetUserNationalID(string userNationalID)
        {
            _userNationalId = userNationalID;
            return this;
        }

        public virtual CustomSettingsBuilderBE SetUserID(string userID)
        {
            _userId = userID;
            return this;
        }

        public virtual CustomSettingsBuilderBE SetOrganisationCompanyID(string organisationCompanyID)
        {
            _organisationCompanyId = organisationCompanyID;
            return this;
        }

        public virtual CustomSettingsBuilderBE SetOrganisationID(string organisationID)
        {
            _organisationId = organisationID;
            return this;
        }

        public virtual CustomSettingsBuilderBE SetTargetOrganisationCompanyID(string targetOrganisationCompanyID)
        {
            _targetOrganisationCompanyId = targetOrganisationCompanyID;
            return this;
        }

        public virtual CustomSettingsBuilderBE SetTargetOrganisationID(string targetOrganisationID)
        {
            _targetOrganisationId = targetOrganisationID;

            return this;
        }

        public override CustomSettingsBE Build()
        {
            // The arguments go in a different order from the setters: organisation company,
            // organisation, target company, target organisation, user ID, then national ID. All of
            // them are strings, so this order must match the CustomSettingsBE constructor's
            // parameters.
            return new CustomSettingsBE(_organisationCompanyId, _organisationId, _targetOrganisationCompanyId, _targetOrganisationId,
                _userId, _userNationalId);
        }
    }
}
