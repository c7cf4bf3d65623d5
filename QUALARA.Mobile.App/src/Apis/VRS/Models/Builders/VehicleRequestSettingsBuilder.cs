/*
 * Builds vehicle request settings from a shared set of values: country, language, identification
 * code, database and software versions, device and OS version. The generic base stores them
 * through chained Set methods with matching Get methods. Its two concrete builders differ only in
 * whether custom settings are added. Values can be set in any order; unset integers reach Build as
 * 0 and unset strings as null.
 */
namespace QUALARA.Mobile.App.Apis.VRS.Models.Builders;

public abstract class VehicleRequestSettingsBuilder<TVehicleRequestSettings, TVehicleRequestSettingsBuilder>
    where TVehicleRequestSettings : VehicleRequestSettings
    where TVehicleRequestSettingsBuilder : VehicleRequestSettingsBuilder<TVehicleRequestSettings, TVehicleRequestSettingsBuilder>
{
    /// <summary>
    /// Holds this, cast to the derived builder type, so the base setters can return it. The cast in
    /// the constructor throws InvalidCastException if the second type argument is not the derived
    /// type itself.
    /// </summary>
    private TVehicleRequestSettingsBuilder _builderInstance;

    protected int _country;
    protected int _qualaraLanguage;
    protected string _idCode;
    protected string _databaseVersion;
    protected string _softwareVersion;
    protected string _device;
    protected string _osVersion;

    public VehicleRequestSettingsBuilder() => _builderInstance = (TVehicleRequestSettingsBuilder)this;

    public abstract TVehicleRequestSettings Build();

    /// <summary>
    /// The Get methods return the raw fields, so a caller can read a value that was already set
    /// before calling Build. Unset fields read as 0 or null.
    /// </summary>
    public virtual int GetCountry() => _country;

    public virtual TVehicleRequestSettingsBuilder SetCountry(int countryId)
    {
        _country = countryId;

        return _builderInstance;
    }

    public virtual int GetQUALARALanguage() => _qualaraLanguage;

    public virtual TVehicleRequestSettingsBuilder SetQUALARALanguage(int qualaraLanguage)
    {
        _qualaraLanguage = qualaraLanguage;

        return _builderInstance;
    }

    public virtual string GetIdentificationCode() => _idCode;

    public virtual TVehicleRequestSettingsBuilder SetIdentificationCode(string idCode)
    {
        _idCode = idCode;

        return _builderInstance;
    }

    public virtual string GetDatabaseVersion() => _databaseVersion;

    public virtual TVehicleRequestSettingsBuilder SetDatabaseVersion(string databaseVersion)
    {
        _databaseVersion = databaseVersion;

        return _builderInstance;
    }

    public virtual string GetSoftwareVersion() => _softwareVersion;

    public virtual TVehicleRequestSettingsBuilder SetSofwareVersion(string softwareVersion)
    {
        _softwareVersion = softwareVersion;

        return _builderInstance;
    }

    public virtual string GetDevice() => _device;

    public virtual TVehicleRequestSettingsBuilder SetDevice(string device)
    {
        _device = device;

        return _builderInstance;
    }

    public virtual string GetOSVersion() => _osVersion;

    public virtual TVehicleRequestSettingsBuilder SetOSVersion(string osVersion)
    {
        _osVersion = osVersion;

        return _builderInstance;
    }
}

/// <summary>
/// Builds plain VehicleRequestSettings. The constructor takes language first and country last,
/// unlike the field order here, so any change must keep the two in step.
/// </summary>
public class VehicleRequestSettingsDefaultBuilder : VehicleRequestSettingsBuilder<VehicleRequestSettings, VehicleRequestSettingsDefaultBuilder>
{
    public override VehicleRequestSettings Build() => new VehicleRequestSettings(_qualaraLanguage, _idCode,
                                                                                 _databaseVersion, _softwareVersion,
                                                                                 _device, _osVersion, _country);
}

/// <summary>
/// Takes the same values as the default builder plus a CustomSettings object. That object is passed
/// first to the VehicleRequestCustomSettings constructor and is null unless SetCustomSettings was
/// called.
/// </summary>
public class VehicleRequestSettingsCustomBuilder : VehicleRequestSettingsBuilder<VehicleRequestCustomSettings, VehicleRequestSettingsCustomBuilder>
{
    CustomSettings _customSettings;

    /// <summary>
    /// Returns this rather than the base's stored instance; both are the same object, so chaining
    /// is unaffected.
    /// </summary>
    public virtual VehicleRequestSettingsCustomBuilder SetCustomSettings(CustomSettings customSettings)
    {
        _customSettings = customSettings;

        return this;
    }

    public override VehicleRequestCustomSettings Build() => new VehicleRequestCustomSettings(_customSettings,
                                                                                             _qualaraLanguage,
                                                                                             _idCode, _databaseVersion,
                                                                                             _softwareVersion,
                                                                                             _device, _osVersion,
                                                                                             _country);
}
