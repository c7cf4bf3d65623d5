using System.Collections.Generic;
using System.Threading.Tasks;

using QUALARA.Fennozo.Globals;

namespace QUALARA.Mobile.App.Data.Interfaces
{
    using Enums = QUALARA.Fennozo.Globals.Enums;

    /// <summary>
    /// This is the common contract for both local and remote data sources, so callers never depend
    /// on the source.
    /// </summary>
    public interface ICRSDataAccess
    {
        Task<string> GetCurrentDatabaseVersion();

        Task<int> CountAllVehiclesAsync(Enums.DBRegion dbRegion);

        /// <summary>
        /// Does exactly what CountAllVehiclesAsync does above, but accepts
        /// multiple arguments, slightly more flexible method for counting
        /// all vehicles in the database, only one call!
        /// </summary>
        /// <param name="vehicleType"></param>
        /// <param name="dbRegion"></param>
        /// <returns></returns>
        Task<int> CountVehicles(Enums.VehicleType vehicleType, Enums.DBRegion dbRegion);

        Task<Enums.DBRegion> GetDBRegion(uint rec_id);

        //Get version history
        Task<ResultSet<VersionHistory>> GetVersionHistory();

        //Get particular search lists
        Task<List<SearchVehicle>> GetAllSearchVehiclesAsync(Enums.DBRegion dbRegion);

        /// <summary>
        /// Gets makes
        /// </summary>
        /// <param name="vt"></param>
        /// <param name="region"></param>
        /// <returns></returns>
        Task<ResultSet<Make>> GetMakes(
            Enums.VehicleType vt,
            Enums.DBRegion region);

        Task<ResultSet<Model>> GetModels(
            uint make_id,
            Enums.VehicleType vt,
            Enums.DBRegion region);

        Task<ResultSet<ModelInfo>> GetModelInfos(
            bool worst_case,
            uint make_id,
            uint model_id,
            Enums.VehicleType vt,
            Enums.DBRegion region);

        Task<ResultSet<ExtraModelInfo>> GetExtraModelInfos(
            uint make_id,
            uint model_info_id,
            Enums.VehicleType vt,
            Enums.DBRegion region);

        Task<ResultSet<BodyStyle>> GetBodyStyles(
            uint extra_model_info_id,
            Enums.VehicleType vt,
            Enums.DBRegion region);

        Task<ResultSet<BodyStyleInfo>> GetBodyStyleInfos(
            uint body_style_id,
            Enums.VehicleType vt,
            Enums.DBRegion region);

        //Get year months
        Task<ResultSet<ModelYear>> GetModelYears(
            bool show_uk_identifyer,
            Enums.QUALARACountry qualaraCountry,
            uint make_id,
            uint model_id,
            uint model_info_id,
            uint extra_model_info_id,
            uint bodystyle_id,
            IEnumerable<uint> bodystyle_info_ids,
            uint? rooftop_type_id,
            Enums.VehicleType vt,
            Enums.DBRegion region);

        //Get vehicle graphics
        Task<ResultSet<VehicleGraphic>> GetVehicleGraphics(uint graphic_id);

        //Get Vehicle File List
        Task<ResultSet<VehicleGraphic>> GetVehicleFileList();
        ResultSet<VehicleGraphic> GetVehicleFileListNonAsync();

        //We made this separate from the vehicle ID check
        Task<bool> CheckRecID(uint rec_id);

        /// <summary>
        /// Get Rec IDs from Oem ID
        /// </summary>
        Task<List<uint>> GetRecIDsFromOemID(string oem_id);

        /// <summary>
        /// Get Rec IDs from Qr Code
        /// </summary>
        Task<List<uint>> GetRecIDsFromQRCode(string qr_code);

        //Get QUALARA vehicle data
        Task<ResultSet<Vehicle>> GetQualaraVehicleInfo(uint rec_id);

        //Get release version
        Task<string> GetReleaseVersionAsync();

        /// <summary>
        /// this method returns a list of FuelType from the latest translated update management files
        /// can be used to list or compare fueltypes between a source and the latest translated file
        /// </summary>
        /// <param name="model_id">model</param>
        /// <returns></returns>

        Task<ResultSet<FuelType>> GetModelSpecificTranslatedQualaraFuelTypes(
            uint model_id,
            uint region_id,
            string vehicle_file_nr);

        /// <summary>
        /// returns one FuelType based on the record_id, looks into the latest translated version of a vehicle,
        /// can be used to list or compare fueltypes between a source and the latest translated file
        /// </summary>
        /// <param name="rec_id">record_id of the vehicle used for compare</param>
        /// <returns></returns>
        Task<FuelType> GetModelSpecificTranslatedQualaraFuelType(uint rec_id);

        /// <summary>
        /// this method returns a list of FuelType from the latest source update management files
        /// performs an exact search next to a model to find the latest source update_management file
        /// can be used to list or compare fueltypes between a source and the latest translated file
        /// </summary>
        /// <param name="model_id">model</param>
        /// <returns></returns>

        Task<ResultSet<FuelType>> GetModelSpecificQualaraFuelTypes(
            uint model_id,
            uint region_id,
            string vehicle_file_nr);

        /// <summary>
        /// returns one FuelType based on the record_id, looks into the source version of a vehicle,
        /// performs an exact search to find the latest source update_management file
        /// for the FuelType can be used to list or compare FuelTypes between a source and the latest
        /// translated file
        /// </summary>
        /// <param name="rec_id">record_id of the vehicle used for compare</param>
        /// <returns></returns>
        Task<FuelType> GetModelSpecificQualaraFuelType(uint rec_id);

        /// <summary>
        /// Get an update management vehicle based on rec_id.
        /// </summary>
        /// <param name="rec_id"></param>
        /// <returns></returns>
        Task<UpdateManagementVehicle> GetUpdateManagementVehicle(uint rec_id);

        Task<Enums.VehicleType> GetDBVehicleType(uint rec_id);

        /// <summary>
        /// body_style_info_id is a collection and is matched against any of its ids.
        /// </summary>
        Task<ResultSet<RooftopType>> GetRooftopTypes(
            uint make_id,
            uint model_id,
            uint model_info_id,
            uint extra_model_info_id,
            uint body_style_id,
            IEnumerable<uint> body_style_info_id,
            Enums.VehicleType vehicle_type,
            Enums.DBRegion region);
    }
}
