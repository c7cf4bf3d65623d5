using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Mobile.App.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QUALARA.Mobile.App.Models
{
   /// <summary>
   /// Shared state of the vehicle being picked one level at a time (make, model, model info, extra
   /// model info, body style, body style info, rooftop type, model year, graphic), plus region,
   /// vehicle type, registration and knowledge base data. Screens share the one object reached
   /// through Instance.
   /// </summary>
   public class QUALARAVehicle
    {
        private static QUALARAVehicle _instance;
        /// <summary>
        /// Resolved when the instance is built. An IQualaraLogManager must be registered with
        /// DependencyService before Instance is first read; if Get returns null, this initializer
        /// throws and no instance is stored.
        /// </summary>
        private readonly IQualaraLogger _qualaraLogger = Xamarin.Forms.DependencyService.Get<IQualaraLogManager>().GetLog();

        /// <summary>
        /// The database region
        /// </summary>
        private DBRegion _vehicleRegion = DBRegion.DB_REGION_EU;
        /// <summary>
        /// The vehicle type
        /// </summary>
        private VehicleType _vehicleType = VehicleType.VEHICLE_TYPE_CAR;
        /// <summary>
        /// The vehicle language code
        /// </summary>
        private string _vehicleLanguageCode = "";
        /// <summary>
        /// The vehicle make
        /// </summary>
        private Make _vehicleMake;
        /// <summary>
        /// The vehicle model
        /// </summary>
        private Model _vehicleModel;
        /// <summary>
        /// The vehicle model information
        /// </summary>
        private ModelInfo _vehicleModelInfo;
        /// <summary>
        /// The vehicle extra model information
        /// </summary>
        private ExtraModelInfo _vehicleExtraModelInfo;
        /// <summary>
        /// The vehicle body style
        /// </summary>
        private BodyStyle _vehicleBodyStyle;
        /// <summary>
        /// The vehicle body style information
        /// </summary>
        private IList<BodyStyleInfo> _vehicleBodyStyleInfos =
            new List<BodyStyleInfo>();
        /// <summary>
        /// The vehicle model year
        /// </summary>
        private ModelYear _vehicleModelYear;
        /// <summary>
        /// The vehicle rooftop type
        /// </summary>
        private RooftopType _vehicleRooftopType;
        /// <summary>
        /// The vehicle graphic
        /// </summary>
        private VehicleGraphic _vehicleGraphic;
        /// <summary>
        /// The up to date
        /// </summary>
        private bool _up_to_date = true;
        /// <summary>
        /// The is search request
        /// </summary>
        private bool _isSearchRequest = false;
        /// <summary>
        /// The vehicle registration information
        /// </summary>
        private VehicleRegistrationInfo _vehicleRegistrationInfo;
        /// <summary>
        /// The vehicle knowledge base result
        /// </summary>
        private QUALARAVehicleKBResult _vehicleKBResult;
        /// <summary>
        /// The selected knowledge base document
        /// </summary>
        private string _selectedKBDocument;

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        /// <remarks>Lazy singleton pattern</remarks>
        public static QUALARAVehicle Instance
        {
            get
            {
                // Created on first read and kept for the life of the process. ResetQUALARAVehicle
                // clears the fields of this same object instead of replacing it, so references
                // held elsewhere keep pointing at the live state.
                if (_instance == null)
                {
                    _instance = new QUALARAVehicle();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Gets or sets the vehicle region.
        /// </summary>
        /// <value>
        /// The vehicle region.
        /// </value>
        public DBRegion VehicleRegion { get => _vehicleRegion; set => _vehicleRegion = value; }
        /// <summary>
        /// Gets or sets the type of the vehicle.
        /// </summary>
        /// <value>
        /// The type of the vehicle.
        /// </value>
        public VehicleType VehicleType { get => _vehicleType; set => _vehicleType = value; }
        /// <summary>
        /// Gets or sets the vehicle language code.
        /// </summary>
        /// <value>
        /// The vehicle language code.
        /// </value>
        public string VehicleLanguageCode { get => _vehicleLanguageCode; set => _vehicleLanguageCode = value; }
        /// <summary>
        /// Gets or sets the vehicle make.
        /// </summary>
        /// <value>
        /// The vehicle make.
        /// </value>
        public Make VehicleMake { get => _vehicleMake; set => _vehicleMake = value; }
        /// <summary>
        /// Gets or sets the vehicle model.
        /// </summary>
        /// <value>
        /// The vehicle model.
        /// </value>
        public Model VehicleModel { get => _vehicleModel; set => _vehicleModel = value; }
        /// <summary>
        /// Gets or sets the vehicle model information.
        /// </summary>
        /// <value>
        /// The vehicle model information.
        /// </value>
        public ModelInfo VehicleModelInfo { get => _vehicleModelInfo; set => _vehicleModelInfo = value; }
        /// <summary>
        /// Gets or sets the vehicle extra model information.
        /// </summary>
        /// <value>
        /// The vehicle extra model information.
        /// </value>
        public ExtraModelInfo VehicleExtraModelInfo { get => _vehicleExtraModelInfo; set => _vehicleExtraModelInfo = value; }
        /// <summary>
        /// Gets or sets the vehicle body style.
        /// </summary>
        /// <value>
        /// The vehicle body style.
        /// </value>
        public BodyStyle VehicleBodyStyle { get => _vehicleBodyStyle; set => _vehicleBodyStyle = value; }

        /// <summary>
        /// Gets or sets the vehicle body style information.
        /// </summary>
        /// <value>
        /// The vehicle body style information.
        /// </value>
        /// <returns>The _vehicleBodyStyleInfos list can contain null,
        /// one or more values therefore before returning this list we check the
        /// list for max 1 item, if exists return this item,
        /// otherwise return a null value</returns>
        /// <remarks>If the Setter recevies null then a new List will be created</remarks>
        public BodyStyleInfo VehicleBodyStyleInfo
        {
            // Returns a value only when the list holds exactly one item. An empty list, a null
            // list (after ResetQUALARAVehicle) or two or more items all give null. Setting replaces
            // the whole list: a value becomes a one-item list and null becomes an empty list, so
            // any other infos are dropped.
            get => _vehicleBodyStyleInfos?.Count() == 1 ? _vehicleBodyStyleInfos.First() : null; set =>
               _vehicleBodyStyleInfos = value == null ? new List<BodyStyleInfo>() :
                                                        new List<BodyStyleInfo> { value };
        }

        /// <summary>
        /// Gets the vehicle body style infos.
        /// </summary>
        /// <value>
        /// The vehicle body style infos.
        /// </value>
        /// <returns> The private list of _vehicleBodyStyleInfos, if this list is null
        /// it will return a new list since the getter doens't care which state it is in</returns>
        public IList<BodyStyleInfo> VehicleBodyStyleInfos { get => _vehicleBodyStyleInfos ??
                                                                   new List<BodyStyleInfo>(); set => _vehicleBodyStyleInfos = value; }
        /// <summary>
        /// Gets or sets the type of the vehicle rooftop.
        /// </summary>
        /// <value>
        /// The type of the vehicle rooftop.
        /// </value>
        public RooftopType VehicleRooftopType { get => _vehicleRooftopType; set => _vehicleRooftopType = value; }
        /// <summary>
        /// Gets or sets the vehicle model year.
        /// </summary>
        /// <value>
        /// The vehicle model year.
        /// </value>
        public ModelYear VehicleModelYear { get => _vehicleModelYear; set => _vehicleModelYear = value; }
        /// <summary>
        /// Gets or sets the vehicle graphic.
        /// </summary>
        /// <value>
        /// The vehicle graphic.
        /// </value>
        public VehicleGraphic VehicleGraphic { get => _vehicleGraphic; set
            {
                _vehicleGraphic = value;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [up to date].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [up to date]; otherwise, <c>false</c>.
        /// </value>
        public bool UpToDate { get => _up_to_date; set => _up_to_date = value; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is search request.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is search request; otherwise, <c>false</c>.
        /// </value>
        public bool IsSearchRequest { get => _isSearchRequest; set => _isSearchRequest = value; }

        /// <summary>
        /// Gets or sets the vehicle registration information.
        /// </summary>
        /// <value>
        /// The vehicle registration information.
        /// </value>
        public VehicleRegistrationInfo VehicleRegInfo { get => _vehicleRegistrationInfo; set => _vehicleRegistrationInfo = value; }

        /// <summary>
        /// Gets or sets the vehicle knowledge base result.
        /// </summary>
        /// <value>
        /// The vehicle knowledge base result.
        /// </value>
        public QUALARAVehicleKBResult VehicleKBResult { get => _vehicleKBResult; set => _vehicleKBResult = value; }

        /// <summary>
        /// Gets or sets the selected knowledge base document.
        /// </summary>
        /// <value>
        /// The selected knowledge base document.
        /// </value>
        public string SelectedKBDocument { get => _selectedKBDocument; set => _selectedKBDocument = value; }

        /// <summary>
        /// Resets the QUALARA vehicle.
        /// </summary>
        public void ResetQUALARAVehicle()
        {
            // Every selection, search and knowledge base field is cleared, but VehicleRegion and
            // VehicleType are kept, so the next pick starts in the same region and vehicle type.
            _vehicleMake = null;
            _vehicleModel = null;
            _vehicleModelInfo = null;
            _vehicleExtraModelInfo = null;
            _vehicleBodyStyle = null;
            // Set to null here, not to an empty list as the VehicleBodyStyleInfo setter does. Read
            // it through the properties, which both handle null.
            _vehicleBodyStyleInfos = null;
            _vehicleRooftopType = null;
            _vehicleModelYear = null;
            _vehicleGraphic = null;
            // The language code and selected document end as empty strings, not null.
            _vehicleLanguageCode = "";
            _vehicleRegistrationInfo = null;
            _up_to_date = true;
            _isSearchRequest = false;
            _vehicleKBResult = null;
            _selectedKBDocument = string.Empty;
        }

        /// <summary>
        /// Vehicle ToString
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Builds the text from the selection levels in order, joined by " - ". It stops at the
            // first required level that is missing. Make, model and body style are required. A
            // missing model info shows a placeholder caption. Extra model info, body style info,
            // rooftop and year are skipped when empty. Example: make "M", model "X", no model
            // info, body style "B", year name "Y" gives "M - X - <empty model info caption> - B -
            // Y".
            StringBuilder vehicleDisplayText = new StringBuilder();
            string vehicleTypeText = "";
            string dbRegionText = "";
            // A vehicle type or region outside these cases leaves its text empty. Both texts are
            // used only in the line shown when no make is picked.
            switch (this._vehicleType)
            {
                case VehicleType.VEHICLE_TYPE_CAR:
                    vehicleTypeText = ResourceMobile.MENU_ITEM_CARS_VANS;
                    break;
                case VehicleType.VEHICLE_TYPE_TRUCK:
                    vehicleTypeText = ResourceMobile.MENU_ITEM_TRUCKS;
                    break;
                case VehicleType.VEHICLE_TYPE_BUS:
                    vehicleTypeText = ResourceMobile.MENU_ITEM_BUSES;
                    break;
                default:
                    // nothing        
                    break;
            }
            // Region
            switch (this._vehicleRegion)
            {
                case DBRegion.DB_REGION_EU:
                    dbRegionText = ResourceMobile.DBREGION_EU;
                    break;
                case DBRegion.DB_REGION_PACIFIC:
                    dbRegionText = ResourceMobile.DBREGION_PAC;
                    break;
                case DBRegion.DB_REGION_RSA:
                    dbRegionText = ResourceMobile.DBREGION_RSA;
                    break;
                case DBRegion.DB_REGION_UK:
                    dbRegionText = ResourceMobile.DBREGION_UK;
                    break;
                case DBRegion.DB_REGION_USA:
                    dbRegionText = ResourceMobile.DBREGION_USA;
                    break;
                default:
                    // nothing        
                    break;
            }
            // i runs from 0 to 8 while caseswitch runs from 1 to 9. Caseswitch 9 matches no case,
            // so the last pass adds nothing. Setting i to 8 inside a case makes the following i++
            // give 9, which ends the loop, so no later case runs.
            int caseswitch = 1; // select the first case by default
            int i = 0;
            for (; i <= 8; i++, caseswitch++)
            {
                switch (caseswitch)
                {
                    case 1:
                        // With no make, the whole text is "<vehicle type> - <region caption>:
                        // <region>", and no other level is added.
                        if (this._vehicleMake != null && !string.IsNullOrWhiteSpace(this._vehicleMake.MakeName))
                        {
                            vehicleDisplayText.Append(this._vehicleMake.MakeName);
                        }
                        else
                        {
                            try
                            {
                                vehicleDisplayText.AppendFormat("{0} - {1}: {2}",
                                                            vehicleTypeText,
                                                            ResourceMobile.DBREGION,
                                                            dbRegionText);
                            }
                            catch (Exception ex)
                            {
                                LogException(ex);
                            }
                            // set i to be larger than the max for loop iterations
                            i = 8;
                        }
                        break;
                    case 2:
                        // A missing model ends the text here, leaving the make alone.
                        if (this._vehicleModel != null && !string.IsNullOrWhiteSpace(this._vehicleModel.ModelName))
                        {
                            try
                            {
                                vehicleDisplayText.AppendFormat(" - {0}", this._vehicleModel.ModelName);
                            }
                            catch (Exception ex)
                            {
                                LogException(ex);
                            }
                        }
                        else
                        {
                            // Avoid going forward in other statements cause an vehicleMake wihtout VehicleModel dosn't make much sense...
                            // set i to be larger than the max for loop iterations
                            i = 8;
                        }
                        break;
                    case 3:
                        // Unlike the other optional levels, a missing model info still adds the
                        // placeholder caption, and the chain goes on.
                        if (this._vehicleModelInfo != null && !string.IsNullOrWhiteSpace(this._vehicleModelInfo.ModelInfoName))
                        {
                            try
                            {
                                vehicleDisplayText.AppendFormat(" - {0}", this._vehicleModelInfo.ModelInfoName);
                            }
                            catch (Exception ex)
                            {
                                LogException(ex);
                            }
                        }
                        else
                        {
                            try
                            {
                                vehicleDisplayText.AppendFormat(" - {0}", ResourceMobile.EMPTY_MODEL_INFO_CAPTION);
                            }
                            catch (Exception ex)
                            {
                                LogException(ex);
                            }
                        }
                        break;
                    case 4:
                        // Extra model info is optional. When it is empty, nothing is added and the
                        // chain continues.
                        if (this._vehicleExtraModelInfo != null && !string.IsNullOrWhiteSpace(this._vehicleExtraModelInfo.ExtraModelInfoName))
                        {
                            try
                            {
                                vehicleDisplayText.AppendFormat(" - {0}", this._vehicleExtraModelInfo.ExtraModelInfoName);
                            }
                            catch (Exception ex)
                            {
                                LogException(ex);
                            }
                        }
                        break;
                    case 5:
                        // A missing body style ends the text after the model info levels. Body
                        // style info, rooftop and year therefore never appear without a body
                        // style.
                        if (this._vehicleBodyStyle != null && !string.IsNullOrWhiteSpace(this._vehicleBodyStyle.BodyStyleName))
                        {
                            try
                            {
                                vehicleDisplayText.AppendFormat(" - {0}", this._vehicleBodyStyle.BodyStyleName);
                            }
                            catch (Exception ex)
                            {
                                LogException(ex);
                            }
                        }
                        else
                        {
                            // Avoid going forward in other statements cause an VehicleBodyStyle without vehicleMake, VehicleModel
                            // VehicleModelInfo and VehicleExtraModelInfo doesn't make much sense ...
                            // set i to be larger than the max for loop iterations
                            i = 8;
                        }
                        break;
                    case 6:
                        // Read through the property, so body style info is shown only when exactly
                        // one info is held. With several infos, nothing is added for this level.
                        if (VehicleBodyStyleInfo != null && !string.IsNullOrWhiteSpace(this.VehicleBodyStyleInfo.BodyStyleInfoName))
                        {
                            try
                            {
                                vehicleDisplayText.AppendFormat(" - {0}", VehicleBodyStyleInfo.BodyStyleInfoName);
                            }
                            catch (Exception ex)
                            {
                                LogException(ex);
                            }
                        }
                        break;
                    case 7:
                        // Rooftop is optional and never ends the chain.
                        if (!string.IsNullOrWhiteSpace(this.VehicleRooftopType?.RooftopName))
                        {
                            try
                            {
                                vehicleDisplayText.AppendFormat(" - " + this.VehicleRooftopType.RooftopName);
                            }
                            catch (Exception ex)
                            {
                                LogException(ex);
                            }
                        }
                        break;
                    case 8:
                        // A model year with neither a name nor both bounds adds nothing.
                        if (this._vehicleModelYear != null)
                        {
                            if (!string.IsNullOrWhiteSpace(this._vehicleModelYear.ModelYearName))
                            {
                                try
                                {
                                    vehicleDisplayText.AppendFormat(" - {0}", this._vehicleModelYear.ModelYearName);
                                }
                                catch (Exception ex)
                                {
                                    LogException(ex);
                                }
                            }
                            // Support for old mobile DB's (Older than 2.0.2 or so)
                            // or self made test data.
                            // Here we try to format the STARTMODEL/ENDMODEL years which are u_integers
                            // e.g. 1960 - 2010
                            else if (this._vehicleModelYear != null && this._vehicleModelYear.ModelYearStart > 0
                                && this._vehicleModelYear.ModelYearEnd > 0)
                            {
                                try
                                {
                                    // Reached only when the name is blank and both bounds are
                                    // positive. Example: start 1960 and end 2010 give " -
                                    // 1960-2010", with no spaces around the inner dash. If only
                                    // one bound is set, nothing is added.
                                    vehicleDisplayText.AppendFormat(" - {0}", string.Format("{0:G}-{1:G}", _vehicleModelYear.ModelYearStart,
                                                                                                            this._vehicleModelYear.ModelYearEnd));
                                }
                                catch (Exception ex)
                                {
                                    LogException(ex);
                                }
                            }
                        }
                        break;
                }
            }
            return vehicleDisplayText.ToString();
        }

        /// <summary>
        /// Reinitializes the QUALARA vehicle.
        /// </summary>
        /// <param name="selectionLevel">The selection level.</param>
        public void ReInitQUALARAVehicle(SelectionLevel selectionLevel)
        {
            // Clears the given level and every level after it in selection order (make, model,
            // model info, extra model info, body style, body style info, rooftop, model year,
            // graphic). This way no later choice survives a change to an earlier one. Region,
            // type, language, registration, knowledge base data and both flags are kept. Any, or
            // an unlisted value, changes nothing.
            switch (selectionLevel)
            {
                case SelectionLevel.SELECTIONLEVEL_MAKE:
                    VehicleMake = null;
                    VehicleModel = null;
                    VehicleModelInfo = null;
                    VehicleExtraModelInfo = null;
                    VehicleBodyStyle = null;
                    // This goes through the property setter, so the info list ends empty rather
                    // than null, unlike after ResetQUALARAVehicle.
                    VehicleBodyStyleInfo = null;
                    VehicleRooftopType = null;
                    VehicleModelYear = null;
                    VehicleGraphic = null;
                    break;
                case SelectionLevel.SELECTIONLEVEL_MODEL:
                    VehicleModel = null;
                    VehicleModelInfo = null;
                    VehicleExtraModelInfo = null;
                    VehicleBodyStyle = null;
                    VehicleBodyStyleInfo = null;
                    VehicleRooftopType = null;
                    VehicleModelYear = null;
                    VehicleGraphic = null;
                    break;
                case SelectionLevel.SELECTIONLEVEL_MODEL_INFO:
                    VehicleModelInfo = null;
                    VehicleExtraModelInfo = null;
                    VehicleBodyStyle = null;
                    VehicleBodyStyleInfo = null;
                    VehicleRooftopType = null;
                    VehicleModelYear = null;
                    VehicleGraphic = null;
                    break;
                case SelectionLevel.SELECTIONLEVEL_EXTRA_MODEL_INFO:
                    VehicleExtraModelInfo = null;
                    VehicleBodyStyle = null;
                    VehicleBodyStyleInfo = null;
                    VehicleRooftopType = null;
                    VehicleModelYear = null;
                    VehicleGraphic = null;
                    break;
                case SelectionLevel.SELECTIONLEVEL_BODY_STYLE:
                    VehicleBodyStyle = null;
                    VehicleBodyStyleInfo = null;
                    VehicleRooftopType = null;
                    VehicleModelYear = null;
                    VehicleGraphic = null;
                    break;
                case SelectionLevel.SELECTIONLEVEL_BODY_STYLE_INFO:
                    VehicleBodyStyleInfo = null;
                    VehicleRooftopType = null;
                    VehicleModelYear = null;
                    VehicleGraphic = null;
                    break;
                case SelectionLevel.SELECTIONLEVEL_ROOFTOP_TYPE:
                    VehicleRooftopType = null;
                    VehicleModelYear = null;
                    VehicleGraphic = null;
                    break;
                case SelectionLevel.SELECTIONLEVEL_MODEL_YEAR:
                    VehicleModelYear = null;
                    VehicleGraphic = null;
                    break;
                case SelectionLevel.SELECTIONLEVEL_GRAPHIC:
                    VehicleGraphic = null;
                    break;
                case SelectionLevel.SELECTIONLEVEL_DEFAULT:
                default:
                    // Do nothing
                    break;
            }
        }

        /// <summary>
        /// Logs the exception and its direct inner exception only. Deeper inner exceptions are not
        /// logged on their own. A null argument is ignored.
        /// </summary>
        private void LogException(Exception ex)
        {
            if(ex != null)
            {
                _qualaraLogger.Error(ex, ex.Message);
                if (ex.InnerException != null)
                {
                    _qualaraLogger.Error(ex.InnerException, ex.InnerException.Message);
                }
            }
        }
    }
}
