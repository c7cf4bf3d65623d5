using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Mobile.App.Data.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Data.Remote
{
    /// <summary>
    /// Every member throws NotImplementedException, so a caller that gets this type from the
    /// factory fails on its first call.
    /// </summary>
    public partial class RemoteQUALARADataAccess : IRemoteQUALARADataAccess
    {
        /// <summary>
        /// Check if rec id exist in db
        /// </summary>
        /// <param name="rec_id"></param>
        /// <returns></returns>
        public Task<bool> CheckRecID(uint rec_id)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Count vehicles based on vehicleType
        /// </summary>
        /// <param name="vehicleType"></param>
        /// <returns></returns>
        public Task<int> CountVehicles(VehicleType vehicleType, DBRegion dbRegion)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get bodystyle info by bodystyle id
        /// </summary>
        /// <param name="body_style_id"></param>
        /// <param name="vt"></param>
        /// <param name="region"></param>
        /// <returns></returns>
        public Task<ResultSet<BodyStyleInfo>> GetBodyStyleInfos(uint body_style_id, VehicleType vt, DBRegion region)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get translated bodystyle(s) based on extra model info id
        /// </summary>
        /// <param name="extra_model_info_id"></param>
        /// <param name="vt"></param>
        /// <param name="region"></param>
        /// <returns></returns>
        public Task<ResultSet<BodyStyle>> GetBodyStyles(uint extra_model_info_id, VehicleType vt, DBRegion region)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get vehicle full object by rec id
        /// </summary>
        /// <param name="rec_id"></param>
        /// <returns></returns>
        public Task<ResultSet<Vehicle>> GetQualaraVehicleInfo(uint rec_id)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get current version of vehicle database
        /// </summary>
        /// <returns></returns>
        public Task<string> GetCurrentDatabaseVersion()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get dbvehicle db region
        /// </summary>
        /// <returns></returns>
        public Task<DBRegion> GetDBRegion(uint rec_id)
        {
            throw new NotImplementedException();
        }

        public Task<UpdateManagementVehicle> GetUpdateManagementVehicle(uint rec_id)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get translated extra model info(s)
        /// </summary>
        /// <param name="make_id"></param>
        /// <param name="model_info_id"></param>
        /// <param name="vt"></param>
        /// <param name="region"></param>
        /// <returns></returns>
        public Task<ResultSet<ExtraModelInfo>> GetExtraModelInfos(uint make_id, uint model_info_id, VehicleType vt, DBRegion region)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get makes
        /// </summary>
        /// <param name="vt"></param>
        /// <param name="region"></param>
        /// <returns></returns>
        public Task<ResultSet<Make>> GetMakes(VehicleType vt, DBRegion region)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get translated model(s)
        /// </summary>
        /// <param name="worst_case"></param>
        /// <param name="make_id"></param>
        /// <param name="model_id"></param>
        /// <param name="vt"></param>
        /// <param name="region"></param>
        /// <returns></returns>
        public Task<ResultSet<ModelInfo>> GetModelInfos(bool worst_case, uint make_id, uint model_id, VehicleType vt, DBRegion region)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get models
        /// </summary>
        /// <param name="make_id"></param>
        /// <param name="vt"></param>
        /// <param name="region"></param>
        /// <returns></returns>
        public Task<ResultSet<Model>> GetModels(uint make_id, VehicleType vt, DBRegion region)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get translated fuel type for model specific query
        /// </summary>
        /// <param name="rec_id"></param>
        /// <returns></returns>
        public Task<FuelType> GetModelSpecificTranslatedQualaraFuelType(uint rec_id)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get translated fuel types for model specific query
        /// </summary>
        /// <param name="model_id"></param>
        /// <param name="region_id"></param>
        /// <param name="vehicle_file_nr"></param>
        /// <returns></returns>
        public Task<ResultSet<FuelType>> GetModelSpecificTranslatedQualaraFuelTypes(uint model_id, uint region_id, string vehicle_file_nr)
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// Get list of rec ids  based on oem id
        /// </summary>
        /// <param name="oem_id"></param>
        /// <returns></returns>
        public Task<List<uint>> GetRecIDsFromOemID(string oem_id)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get list if rec ids based on qr code
        /// </summary>
        /// <param name="qr_code"></param>
        /// <returns></returns>
        public Task<List<uint>> GetRecIDsFromQRCode(string qr_code)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get release version
        /// </summary>
        /// <returns></returns>
        public Task<string> GetReleaseVersionAsync()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get svg file list
        /// </summary>
        /// <returns></returns>
        public Task<ResultSet<VehicleGraphic>> GetVehicleFileList()
        {
            throw new NotImplementedException();
        }

        public ResultSet<VehicleGraphic> GetVehicleFileListNonAsync()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get svg image
        /// </summary>
        /// <returns></returns>
        public Task<ResultSet<VehicleGraphic>> GetVehicleGraphics(uint graphic_id)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Get version history
        /// </summary>
        /// <returns></returns>
        public Task<ResultSet<VersionHistory>> GetVersionHistory()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// resetPool defaults to true, so callers that pass only a base address ask for the pool to
        /// be reset.
        /// </summary>
        public void Initialise(string baseAddress, bool resetPool = true)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// bodystyle_info_ids is a set of ids, which matches the IN list built by DbGetRoofInfo for
        /// the local source; rooftop_type_id is nullable because a vehicle's roof_info_type_id may
        /// be null.
        /// </summary>
        public Task<ResultSet<ModelYear>> GetModelYears(bool show_uk_identifyer, QUALARACountry qualaraCountry, uint make_id, uint model_id, uint model_info_id, uint extra_model_info_id, uint bodystyle_id, IEnumerable<uint> bodystyle_info_ids, uint? rooftop_type_id, VehicleType vt, DBRegion region)
        {
            throw new NotImplementedException();
        }

        public Task<ResultSet<RooftopType>> GetRooftopTypes(uint make_id, uint model_id, uint model_info_id, uint extra_model_info_id, uint body_style_id, IEnumerable<uint> body_style_info_id, VehicleType vehicle_type, DBRegion region)
        {
          throw new NotImplementedException();
        }

        public Task<int> CountAllVehiclesAsync(DBRegion dbRegion)
        {
            throw new NotImplementedException();
        }

        public Task<List<SearchVehicle>> GetAllSearchVehiclesAsync(DBRegion dbRegion)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The untranslated variant takes the same arguments as
        /// GetModelSpecificTranslatedQualaraFuelTypes and differs only in leaving out the
        /// translated text.
        /// </summary>
        public Task<ResultSet<FuelType>> GetModelSpecificQualaraFuelTypes(uint model_id, uint region_id, string vehicle_file_nr)
        {
            throw new NotImplementedException();
        }

        public Task<FuelType> GetModelSpecificQualaraFuelType(uint rec_id)
        {
            throw new NotImplementedException();
        }

        public Task<VehicleType> GetDBVehicleType(uint rec_id)
        {
            throw new NotImplementedException();
        }
    }
}
