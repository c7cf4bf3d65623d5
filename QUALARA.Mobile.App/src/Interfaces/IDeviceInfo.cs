using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Enums;

namespace QUALARA.Mobile.App.Interfaces
{
    /// <summary>
    /// The device's properties, software version and hardware fingerprint.
    /// </summary>
    public interface IDeviceInfo
    {
        DeviceProperties GetDeviceInfo();

        string GetSoftwareVersion();

        string GetImeiNumber();

        Fingerprint GetFingerPrint(FPType fingerprintType);
    }
}
