/*
 * Collects user and organisation identifiers through chained setters and passes them to
 * CustomSettingsBE in Build. The setters return this and can be called in any order or more than
 * once, with the last value winning. Identifiers that were never set reach the constructor as
 * null.
 */
namespace QUALARA.Mobile.App.Apis.VRS.Models.Builders;

public class CustomSettingsBuilderBE : CustomSettingsBuilder<CustomSettingsBE, CustomSettingsBuilderBE>
{
    string _userNationalId;
    string _userId;
    string _organisationCompanyId;
    string _organisationId;
    string _targetOrganisationCompanyId;
    string _targetOrganisationId;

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

    /// <summary>
    /// The argument order differs from the setter order: organisation company, organisation, target
    /// company, target organisation, user ID, then national ID. Keep it in step with the
    /// CustomSettingsBE constructor whenever either one changes.
    /// </summary>
    public override CustomSettingsBE Build() => new CustomSettingsBE(_organisationCompanyId, _organisationId,
                                                                     _targetOrganisationCompanyId, _targetOrganisationId,
                                                                     _userId, _userNationalId);
}
