/*
 * Pairs a FinlandVehicleTypeCode with a localized display name. Through the parameterless
 * constructor it also supplies the list of eight selectable codes. Entries in that list are built
 * with the two-argument constructor, which leaves their own list empty, so building the list never
 * recurses.
 */
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using System.Collections.Generic;

namespace QUALARA.Mobile.App.Models
{
    public class LpVehicleTypeCodeFinland
    {
        private readonly string _lpTypeName;
        private readonly FinlandVehicleTypeCode _lpFinlandVehicleTypeCode;

        public string TypeName => _lpTypeName;

        public FinlandVehicleTypeCode FinlandVehicleTypeCode => _lpFinlandVehicleTypeCode;

        /// <summary>
        /// Initialized empty on every instance; only the parameterless constructor fills it.
        /// </summary>
        private readonly List<LpVehicleTypeCodeFinland> _lpFinlandVehicleTypeCodeList = new List<LpVehicleTypeCodeFinland>();
        public List<LpVehicleTypeCodeFinland> FinlandVehicleTypeCodeList => _lpFinlandVehicleTypeCodeList;

        /// <summary>
        /// The order of the Add calls is the list order, starting with Unspecified and ending with
        /// ExportRegistration. Names are read from ResourceMobile at the moment the list is built.
        /// </summary>
        public LpVehicleTypeCodeFinland()
        {
            _lpFinlandVehicleTypeCodeList.Add(new LpVehicleTypeCodeFinland(FinlandVehicleTypeCode.Unspecified, ResourceMobile.VEHICLE_TYPE_UNKNOWN));
            _lpFinlandVehicleTypeCodeList.Add(new LpVehicleTypeCodeFinland(FinlandVehicleTypeCode.Moped, ResourceMobile.VEHICLE_TYPE_MOPED));
            _lpFinlandVehicleTypeCodeList.Add(new LpVehicleTypeCodeFinland(FinlandVehicleTypeCode.Car, ResourceMobile.MENU_ITEM_CARS_VANS));
            _lpFinlandVehicleTypeCodeList.Add(new LpVehicleTypeCodeFinland(FinlandVehicleTypeCode.MotorCycle, ResourceMobile.MENU_ITEM_MOTORS));
            _lpFinlandVehicleTypeCodeList.Add(new LpVehicleTypeCodeFinland(FinlandVehicleTypeCode.TractorOrMobileMachinery, ResourceMobile.MENU_ITEM_AGRICULTURAL_VEHICLES));
            _lpFinlandVehicleTypeCodeList.Add(new LpVehicleTypeCodeFinland(FinlandVehicleTypeCode.AllTerrainVehicle, ResourceMobile.VEHICLE_TYPE_ALL_TERRAIN_VEHICLE));
            _lpFinlandVehicleTypeCodeList.Add(new LpVehicleTypeCodeFinland(FinlandVehicleTypeCode.TransferPermitNumber, ResourceMobile.VEHICLE_TYPE_TRANSFER_PERMIT_NUMBER));
            _lpFinlandVehicleTypeCodeList.Add(new LpVehicleTypeCodeFinland(FinlandVehicleTypeCode.ExportRegistration, ResourceMobile.VEHICLE_TYPE_EXPORT_REGISTRATION));
        }
        /// <summary>
        /// Code and name are readonly after construction, so an entry never changes afterwards.
        /// </summary>
        public LpVehicleTypeCodeFinland(FinlandVehicleTypeCode code, string name)
        {
            _lpFinlandVehicleTypeCode = code;
            _lpTypeName = name;
        }

        /// <summary>
        /// Returns the localized name, so converting an entry to text yields that name rather than
        /// the class name.
        /// </summary>
        public override string ToString()
        {
            return _lpTypeName;
        }
    }
}
