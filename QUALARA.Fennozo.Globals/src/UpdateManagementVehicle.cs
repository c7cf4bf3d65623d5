/*
 * Pairs each vehicle level (type, body style info, extra model info, rooftop type) with its
 * display text under a DBRegion; ids are strings except RooftopTypeId, a nullable uint that is
 * null when unset.
 */
using QUALARA.Fennozo.Globals.Enums;

namespace QUALARA.Fennozo.Globals
{
    public class UpdateManagementVehicle
    {
        public DBRegion Region { get; set; }

        public string VehicleTypeId { get; set; }
        public string VehicleTypeInfo { get; set; }

        public string BodyStyleInfoId { get; set; }
        public string BodyStyleInfo { get; set; }

        public string ExtraModelInfoId { get; set; }
        public string ExtraModelInfo { get; set; }

        public uint? RooftopTypeId { get; set; }
        public string RooftopType { get; set; }
    }
}
