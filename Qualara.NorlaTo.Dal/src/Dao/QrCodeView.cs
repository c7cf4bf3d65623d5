namespace Qualara.NorlaTo.Dal.Dao
{
    /// <summary>
    /// Simple SQL view for QR codes
    /// </summary>
    internal sealed class QrCodeView
    {
       /// <summary>
       /// Several rows can share one vehicle record id.
       /// </summary>
       internal long VehicleRecordId { get; set; }
       /// <summary>
       /// Starts empty, so a row never carries a null code.
       /// </summary>
       internal string QrCode { get; set; } = string.Empty;
    }
}
