using QUALARA.Mobile.App.Models.Enums;

namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// A device fingerprint; Error is 0 when it was made.
    /// </summary>
    public class Fingerprint
    {
        public string FingerPrintString { get; set; }
        public FPType FingerPrintType { get; set; }
        public int Error { get; set; }
    }
}
