/*
 * Ties vehicle, graphic and record ids to a span given as start and end year and month, with years
 * held as ushort and months as byte.
 */
namespace Qualara.NorlaTo.Dal.Repository;

public sealed class ModelYearType
{
    public long VehicleId { get; internal set; }
    public long GraphicId { get; internal set; }
    public long RecordId { get; internal set; }
    public ushort StartYear { get; internal set; }
    public ushort EndYear { get; internal set; }
    public byte StartMonth { get; internal set; }
    public byte EndMonth { get; internal set; }
}
