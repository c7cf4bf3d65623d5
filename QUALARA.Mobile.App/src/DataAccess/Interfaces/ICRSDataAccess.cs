using QUALARA.Mobile.App.DataAccess.Repositories;
using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Globals.Enums;

namespace QUALARA.Mobile.App.DataAccess.Interfaces;

/// <summary>
/// API / Local DB data access
/// </summary>
public interface ICRSDataAccess
{
    /// <summary>
    /// Gets the current database version.
    /// </summary>
    /// <returns><see cref="string"/></returns>
    Task<string?> GetCurrentDatabaseVersion();

    /// <summary>
    /// Count all vehicles async.
    /// </summary>
    /// <param name="dbRegion">Region of the vehicle to search for.</param>
    /// <returns><see cref="T:Task{int}"/></returns>
    Task<int> CountAllVehiclesAsync(DBRegion dbRegion);

    /// <summary>
    /// Gets the number of vehicles of a certain type.
    /// </summary>
    /// <param name="vehicleType">Type of the vehicle.</param>
    /// <param name="dbRegion">Region of the vehicle to search for.</param>
    /// <returns>number of vehicles</returns>
    Task<int> CountVehicles(VehicleType vehicleType, DBRegion dbRegion);

    /// <summary>
    /// Gets the DBRegion of a vehicle .
    /// </summary>
    /// <param name="rec_id">Rec Id of the vehicle.</param>
    /// <returns>db region</returns>
    Task<DBRegion> GetDBRegion(uint rec_id);

    /// <summary>
    /// Gets the version history.
    /// </summary>
    /// <returns>version history</returns>
    Task<ResultSet<VersionHistory>> GetVersionHistory();

    /// <summary>
    /// Gets all search vehicles async.
    /// </summary>
    /// <param name="dbRegion">Region of the database to search for.</param>
    /// <returns><see cref="T:Task{List{SearchVehicle}}"/></returns>
    Task<List<SearchVehicle>> GetAllSearchVehiclesAsync(DBRegion dbRegion);

    /// <summary>
    /// Gets the makes.
    /// </summary>
    /// <param name="vt">The vehicle type.</param>
    /// <param name="region">group of the database.</param>
    /// <returns>makes</returns>
    Task<ResultSet<Make>> GetMakes(VehicleType vt, DBRegion region);

    /// <summary>
    /// Gets the models.
    /// </summary>
    /// <param name="make_id">The make identifier.</param>
    /// <param name="vt">The vehicle type.</param>
    /// <param name="region">group of the database.</param>
    /// <returns>models</returns>
    Task<ResultSet<Model>> GetModels(uint make_id, VehicleType vt, DBRegion region);

    /// <summary>
    /// Gets the model infos.
    /// </summary>
    /// <param name="worst_case">if set to <c>true</c> [worst case].</param>
    /// <param name="make_id">The make identifier.</param>
    /// <param name="model_id">The model identifier.</param>
    /// <param name="vt">The vehicle type.</param>
    /// <param name="region">The group of the database.</param>
    /// <returns>all model infos with the make_id and model_id</returns>
    Task<ResultSet<ModelInfo>> GetModelInfos(bool worst_case, uint make_id, uint model_id, VehicleType vt, DBRegion region);

    /// <summary>
    /// Gets the extra model infos.
    /// </summary>
    /// <param name="make_id">The make identifier.</param>
    /// <param name="model_info_id">The model information identifier.</param>
    /// <param name="vt">The vehicle type.</param>
    /// <param name="region">group of the database.</param>
    /// <returns>all extra model infos</returns>
    Task<ResultSet<ExtraModelInfo>> GetExtraModelInfos(uint make_id, uint model_info_id, VehicleType vt, DBRegion region);

    /// <summary>
    /// Gets the body styles.
    /// </summary>
    /// <param name="extra_model_info_id">The extra model information identifier.</param>
    /// <param name="vt">The vehicle type.</param>
    /// <param name="region">group of the database.</param>
    /// <returns>body styles</returns>
    Task<ResultSet<BodyStyle>> GetBodyStyles(uint extra_model_info_id, VehicleType vt, DBRegion region);

    /// <summary>
    /// Gets the body style infos.
    /// </summary>
    /// <param name="body_style_id">The body style identifier.</param>
    /// <param name="vt">The vehicle type.</param>
    /// <param name="region">group of the database.</param>
    /// <returns>ResultSet of BodyStyleInfos</returns>
    Task<ResultSet<BodyStyleInfo>> GetBodyStyleInfos(uint body_style_id, VehicleType vt, DBRegion region);

    /// <summary>
    /// Gets the model years.
    /// </summary>
    /// <param name="show_uk_identifyer">if set to <c>true</c> [show uk identifyer].</param>
    /// <param name="qualaraCountry">The QUALARA country.</param>
    /// <param name="make_id">The make identifier.</param>
    /// <param name="model_id">The model identifier.</param>
    /// <param name="model_info_id">The model information identifier.</param>
    /// <param name="extra_model_info_id">The extra model information identifier.</param>
    /// <param name="bodystyle_id">The bodystyle identifier.</param>
    /// <param name="bodystyle_info_ids">The bodystyle information ids.</param>
    /// <param name="rooftop_type_id">The rooftop_type is optional (can be null), if this type is null the model year query will also look for rooftop_type = null in addition to a specified rooftop_type.</param>
    /// <param name="vt">The vehicle type.</param>
    /// <param name="region">group of the database.</param>
    /// <returns>list of modelyears with the most specific uk_myIdentifyer</returns>
    Task<ResultSet<ModelYear>> GetModelYears(bool show_uk_identifyer, QUALARACountry qualaraCountry, uint make_id, uint model_id, uint model_info_id, uint extra_model_info_id, uint bodystyle_id, IEnumerable<uint> bodystyle_info_ids, uint? rooftop_type_id, VehicleType vt, DBRegion region);

    /// <summary>
    /// Gets the vehicle graphics.
    /// </summary>
    /// <param name="graphic_id">graphic identifier</param>
    /// <returns><see cref="ResultSet{VehicleGraphic}"/></returns>
    Task<ResultSet<VehicleGraphic>?> GetVehicleGraphics(uint graphic_id);

    /// <summary>
    /// Gets the vehicle file list.
    /// </summary>
    /// <returns><see cref="ResultSet{VehicleGraphic}"/></returns>
    Task<ResultSet<VehicleGraphic>?> GetVehicleFileList();

    /// <summary>
    /// Gets the vehicle file list in a non asynchronous way
    /// </summary>
    /// <returns><see cref="ResultSet{VehicleGraphic}"/></returns>
    ResultSet<VehicleGraphic>? GetVehicleFileListNonAsync();

    /// <summary>
    /// Checks the rec identifier.
    /// </summary>
    /// <param name="rec_id">The record id.</param>
    /// <returns>true if vehicle rec_id is in the db, false if not</returns>
    Task<bool> CheckRecID(uint rec_id);

    /// <summary>
    /// Gets the rec ids from OEM identifier.
    /// </summary>
    /// <param name="oem_id">The oem identifier.</param>
    /// <returns>rec ids with the given oem_id</returns>
    Task<List<uint>> GetRecIDsFromOemID(string oem_id);

    /// <summary>
    /// Gets the rec ids from QR code.
    /// </summary>
    /// <param name="qr_code">The QR code.</param>
    /// <returns>rec ids with the given qr_code</returns>
    Task<List<uint>> GetRecIDsFromQRCode(string qr_code);

    /// <summary>
    /// Gets the vehicle info of the specified record id.
    /// </summary>
    /// <param name="rec_id">record id</param>
    /// <returns><see cref="Vehicle"/></returns>
    Task<ResultSet<Vehicle>> GetQualaraVehicleInfo(uint rec_id);

    /// <summary>
    /// Gets the release version asynchronous.
    /// </summary>
    /// <returns><see cref="string"/></returns>
    Task<string?> GetReleaseVersionAsync();

    /// <summary>
    /// Gets the model specific translated qualara fuel types.
    /// </summary>
    /// <param name="model_id">The model identifier.</param>
    /// <param name="region_id">The region identifier.</param>
    /// <param name="vehicle_file_nr">The vehicle file nr.</param>
    /// <returns><see cref="FuelType"/></returns>
    Task<ResultSet<FuelType>?> GetModelSpecificTranslatedQualaraFuelTypes(uint model_id, uint region_id, string vehicle_file_nr);

    /// <summary>
    /// Gets the QUALARA fuel type.
    /// </summary>
    /// <param name="rec_id">The record id.</param>
    /// <returns><see cref="FuelType"/></returns>
    Task<FuelType?> GetModelSpecificTranslatedQualaraFuelType(uint rec_id);

    /// <summary>
    /// Gets the model specific qualara fuel types.
    /// </summary>
    /// <param name="model_id">The model identifier.</param>
    /// <param name="region_id">The region identifier.</param>
    /// <param name="vehicle_file_nr">The vehicle file nr.</param>
    /// <returns><see cref="FuelType"/></returns>
    Task<ResultSet<FuelType>?> GetModelSpecificQualaraFuelTypes(uint model_id, uint region_id, string vehicle_file_nr);

    /// <summary>
    /// Gets the QUALARA fuel type.
    /// </summary>
    /// <param name="rec_id">The record id.</param>
    /// <returns><see cref="FuelType"/></returns>
    Task<FuelType?> GetModelSpecificQualaraFuelType(uint rec_id);

    /// <summary>
    /// Get the update management vehicle
    /// </summary>
    /// <param name="rec_id">The rec_id.</param>
    /// <returns><see cref="UpdateManagementVehicle"/></returns>
    Task<UpdateManagementVehicle?> GetUpdateManagementVehicle(uint rec_id);

    /// <summary>
    /// Gets the type of the database vehicle.
    /// </summary>
    /// <param name="rec_id">The record id.</param>
    /// <returns><see cref="VehicleType"/></returns>
    Task<VehicleType> GetDBVehicleType(uint rec_id);

    /// <summary>
    /// Gets all rooftop types.
    /// </summary>
    /// <param name="make_id">The make identifier.</param>
    /// <param name="model_id">The model identifier.</param>
    /// <param name="model_info_id">The model information identifier.</param>
    /// <param name="extra_model_info_id">The extra model information identifier.</param>
    /// <param name="body_style_id">The body style identifier.</param>
    /// <param name="body_style_info_id">The body style information identifier.</param>
    /// <param name="vehicle_type">Type of the vehicle.</param>
    /// <param name="region">Group of the database.</param>
    /// <returns> <see cref="RooftopType" /> list or null if no list defined for the given selection</returns>
    Task<ResultSet<RooftopType>> GetRooftopTypes(uint make_id, uint model_id, uint model_info_id, uint extra_model_info_id,
        uint body_style_id, IEnumerable<uint> body_style_info_id, VehicleType vehicle_type, DBRegion region);
}
