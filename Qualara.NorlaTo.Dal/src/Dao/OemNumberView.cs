namespace Qualara.NorlaTo.Dal.Dao
{
    /// <summary>
    /// Simple SQL View for Oem numbers
    /// </summary>
    internal sealed class OemNumberView
    {
       /// <summary>
       /// Several rows can share one vehicle record id.
       /// </summary>
       internal long VehicleRecordId { get; set; }
       /// <summary>
       /// Starts empty, so a row never carries a null number.
       /// </summary>
       internal string DatNumber { get; set; } = string.Empty;
    }
}
