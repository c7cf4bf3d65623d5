/*
 * Gathers a registration ID and a VRD version through chained setters, then passes the builder
 * itself to the VrdRequestInfo constructor. The Get methods expose both values, and either is null
 * if it was never set.
 */
namespace QUALARA.Mobile.App.Apis.VRS.Models.Builders;

public class VrdRequestInfoBuilder
{
    string _registrationId;
    string _vrdVersion;

    public string GetRegistrationId() => _registrationId;

    public string GetVrdVersion() => _vrdVersion;

    public VrdRequestInfoBuilder SetRegistrationId(string registrationId)
    {
        _registrationId = registrationId;

        return this;
    }

    public VrdRequestInfoBuilder SetVrdVersion(string vrdVersion)
    {
        _vrdVersion = vrdVersion;

        return this;
    }

    public VrdRequestInfo Build() => new VrdRequestInfo(this);
}
