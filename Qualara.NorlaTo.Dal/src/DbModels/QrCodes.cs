/*
 * Describes a QR code row whose RecId, unlike Vehicles.RecId, is non-nullable and whose QrCode
 * starts empty.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

internal class QrCodes {
    internal long Id {
        get; set;
    }

    internal long RecId {
        get; set;
    }

    internal string QrCode {
        get; set;
    } = string.Empty;
}
