/*
 * Gathers a client license and a start time, then passes the builder itself to VrsDataRequestInfo.
 * An unset start time is DateTime.MinValue, and an unset license is null.
 */
namespace QUALARA.Mobile.App.Apis.VRS.Models.Builders;

public class VrsDataRequestInfoBuilder
{
    string _clientLicense;
    DateTime _from;

    public string GetClientLicense() => _clientLicense;

    public DateTime GetStartTime() => _from;

    public VrsDataRequestInfoBuilder SetClientLicense(string clientLicense)
    {
        _clientLicense = clientLicense;

        return this;
    }

    public VrsDataRequestInfoBuilder SetStartTime(DateTime from)
    {
        _from = from;

        return this;
    }

    public VrsDataRequestInfo Build() => new VrsDataRequestInfo(this);
}
