/*
 * Public row shape pairing a vehicle record id with a DatNumber string that starts null.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

public class OemNumberView
{
    public long VehicleRecordId { get; set; }

    public string DatNumber { get; set; }
}
