using QUALARA.Mobile.App.Models.Enums;

namespace QUALARA.Mobile.App.Models;

/// <summary>
/// The Identification Code Handler implementation for uniquely identify a machine
/// </summary>
public interface IIdentificationCode
{
    /// <summary>
    /// Creates the Identification code.
    /// </summary>
    /// <param name="licenseCode">The license code.</param>
    /// <param name="hardwareFingerPrintType">Type of the hardware finger print.</param>
    string CreateIdCode(string licenseCode, FPType hardwareFingerPrintType = FPType.UNKNOWN);

    /// <summary>
    /// Creates a code that identifies this machine from its hardware fingerprint. Unlike
    /// CreateIdCode, no license code is involved. When no fingerprint type is passed,
    /// FPType.UNKNOWN is used.
    /// </summary>
    string CreateMachineCode(FPType hardwareFingerPrintType = FPType.UNKNOWN);

    /// <summary>
    /// Extracts the license code from identifier.
    /// </summary>
    /// <param name="idCode">The identifier.</param>
    string ExtractLicenseCodeFromID(string idCode);
}
