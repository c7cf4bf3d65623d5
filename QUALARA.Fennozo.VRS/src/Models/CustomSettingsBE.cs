namespace QUALARA.Fennozo.VRS.Models
{
    /// <summary>
    /// Custom settings used for the Belgian VRS implemenetation.  BE QUALARA providers should use this implemented class instead to set the values.
    /// </summary>
    public class CustomSettingsBE : CustomSettings
    {
        /// <summary>
        /// Creates an instance of BE custom settings data with all values are required.  See the Excel spreadsheet of password data for values to be used.
        /// </summary>
        /// <param name="organisationCompanyId"></param>
        /// <param name="organisationId"></param>
        /// <param name="targetOrganisationCompanyId"></param>
        /// <param name="targetOrganisationId"></param>
        /// <param name="userId"></param>
        /// <param name="userNationalId"></param>
        public CustomSettingsBE(string organisationCompanyId, string organisationId, string targetOrganisationCompanyId, string targetOrganisationId, string userId, string userNationalId)
        {
            // None of the six values is checked for null or empty here.
            OrganisationCompanyId = organisationCompanyId;
            OrganisationId = organisationId;
            TargetOrganisationCompanyId = targetOrganisationCompanyId;
            TargetOrganisationId = targetOrganisationId;
            UserId = userId;
            UserNationalId = userNationalId;
        }

        /// <summary>
        /// The QUALARA provider fills the BE custom values as per the specfication on the Vehicle request to the database for logging purposes
        /// </summary>
        public string UserNationalId { get; }
        /// <summary>
        /// The QUALARA provider fills the BE custom values as per the specfication on the Vehicle request to the database for logging purposes
        /// </summary>
        public string UserId { get; }
        /// <summary>
        /// The QUALARA provider fills the BE custom values as per the specfication on the Vehicle request to the database for logging purposes
        /// </summary>
        public string OrganisationCompanyId { get; }
        /// <summary>
        /// The QUALARA provider fills the BE custom values as per the specfication on the Vehicle request to the database for logging purposes
        /// </summary>
        public string OrganisationId { get; }
        /// <summary>
        /// The QUALARA provider fills the BE custom values as per the specfication on the Vehicle request to the database for logging purposes
        /// </summary>
        public string TargetOrganisationCompanyId { get; }
        /// <summary>
        /// The QUALARA provider fills the BE custom values as per the specfication on the Vehicle request to the database for logging purposes
        /// </summary>
        public string TargetOrganisationId { get; }
    }
}
