using QUALARA.Mobile.App.Models.Enums;

namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// What the platform reports about the device; free space in bytes, null when unknown.
    /// </summary>
    public class DeviceProperties
    {
        public string DeviceName { get; set; }
        public string Model { get; set; }
        public XPlatform Platform { get; set; }
        public string SoftwareVersion { get; set; }
        public XDeviceType DeviceType { get; set; }
        public string SystemVersion { get; set; }
        public ulong? FreeInternalStorage { get; set; }
        public bool HasRemovableExternalStorage { get; set; }
        public ulong? FreeRemovableExternalStorage { get; set; }
    }
}
