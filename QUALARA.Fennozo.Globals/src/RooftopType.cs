/*
 * Rooftop option of a vehicle, keyed by vehicle id and rooftop id, with a name; ToString falls
 * back to ResourceMobile.EMPTY_ROOF_INFO_TYPE when the name is null or empty.
 */
using QUALARA.Fennozo.Resources.Mobile;

namespace QUALARA.Fennozo.Globals
{
    /// <summary>
    ///     Contains the information for a rooftop type
    /// </summary>
    public sealed class RooftopType
    {
        public uint RooftopId { get; set; }
        public uint VehicleId { get; set; }
        public string RooftopName { get; set; }

        public RooftopType() { }
        /// <summary>
        /// Takes the vehicle id first, then the rooftop id, the reverse of the property order
        /// above.
        /// </summary>
        public RooftopType(uint vehicleId, uint rooftopId, string rooftopName)
        {
            VehicleId = vehicleId;
            RooftopId = rooftopId;
            RooftopName = rooftopName;
        }

        public override string ToString()
        {
            if (string.IsNullOrEmpty(RooftopName))
            {
                return ResourceMobile.EMPTY_ROOF_INFO_TYPE;
            }
            return RooftopName;
        }
    }
}
