/*
 * Public row shape pairing a vehicle record id with a QrCode string that starts null.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

public class QrCodeView
{
    public long VehicleRecordId { get; set; }

    public string QrCode { get; set; }
}
