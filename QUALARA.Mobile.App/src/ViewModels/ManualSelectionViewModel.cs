/*
 * Runs a step-by-step vehicle choice against the local database. loadLevel queries one selection
 * level for the choices stored so far on the shared vehicle instance. It keeps the entries in
 * _levelItems and shows them through the search filter. Tapping a row goes to onItemSelected,
 * which stores the choice, adds a breadcrumb and loads the next level. Choosing a model year ends
 * the walk in openVehicle. A breadcrumb goes back: onBreadCrumb trims the trail and reloads that
 * level, and clearFrom drops the stored choices from that level on. The walk depends on the
 * SelectionLevel enum being in selection order, because the next level is always the current one
 * plus one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Data;
using QUALARA.Mobile.App.Data.Enums;
using QUALARA.Mobile.App.Data.Interfaces;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Services;
using QUALARA.Mobile.App.Views;
using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.ViewModels
{
    /// <summary>
    /// One crumb of the manual selection path: the text shown and the selection level (as text)
    /// it leads back to.
    /// </summary>
    public class BreadCrumbItem
    {
        public string Text { get; set; }
        /// <summary>
        /// Holds a SelectionLevel name as produced by ToString; onBreadCrumb parses it back and
        /// ignores text that does not parse.
        /// </summary>
        public string CommandParameter { get; set; }
    }

    /// <summary>
    /// Manual selection of a vehicle of the type picked on the main menu
    /// (QUALARAVehicle.Instance.VehicleType), one level at a time: make, model, model info, extra
    /// model info, body style, body style info, rooftop type, model year. Each choice is stored on
    /// QUALARAVehicle.Instance; choosing the model year loads its graphic and opens the rescue sheet.
    /// Levels without entries (body style info, rooftop type) are passed over.
    /// </summary>
    public class ManualSelectionViewModel : ViewModelBase
    {
        #region private members...

        /// <summary>
        /// SELECTIONLEVEL_DEFAULT until the first load, which lets onAppearing recognise a first
        /// visit. loadLevel sets it only after its query returns.
        /// </summary>
        private SelectionLevel _level = SelectionLevel.SELECTIONLEVEL_DEFAULT;
        /// <summary>
        /// All entries of the current level, unfiltered; applyFilter rebuilds FilteredVehicleList
        /// from it.
        /// </summary>
        private List<ManualSelectionItem> _levelItems = new List<ManualSelectionItem>();
        private ObservableCollection<ManualSelectionItem> _filteredVehicleList = new ObservableCollection<ManualSelectionItem>();
        private ManualSelectionItem _selectedListViewItem;
        private string _searchFilter = string.Empty;
        private string _title = string.Empty;
        private string _qualaraEdition = string.Empty;
        private string _databaseDescription = string.Empty;
        /// <summary>
        /// True while loadLevel runs; the selected-item setter ignores taps during that time.
        /// </summary>
        private bool _isBusy;
        private bool _showSelectionList = true;

        #endregion

        #region Logger members...

        /// <summary>
        /// Static, so each constructor call assigns it again.
        /// </summary>
        private static IQualaraLogger _qualaraLogger;

        #endregion

        #region public members...

        public RelayCommand AppearingCommand { get; private set; } = null;
        public RelayCommand HomeCommand { get; private set; } = null;
        public RelayCommand ResetSearchFilterCommand { get; private set; } = null;
        public RelayCommand<object> BreadCrumbCommand { get; private set; } = null;

        public string Title
        {
            get { return _title; }
            set
            {
                if (value != _title)
                {
                    _title = value;
                    RaisePropertyChanged("Title");
                }
            }
        }

        public string HomeLabel => Translate("HOME");

        public string QualaraEdition
        {
            get { return _qualaraEdition; }
            set
            {
                if (value != _qualaraEdition)
                {
                    _qualaraEdition = value;
                    RaisePropertyChanged("QualaraEdition");
                }
            }
        }

        public string DatabaseDescription
        {
            get { return _databaseDescription; }
            set
            {
                if (value != _databaseDescription)
                {
                    _databaseDescription = value;
                    RaisePropertyChanged("DatabaseDescription");
                }
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                if (value != _isBusy)
                {
                    _isBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        public bool ShowSelectionList
        {
            get { return _showSelectionList; }
            set
            {
                if (value != _showSelectionList)
                {
                    _showSelectionList = value;
                    RaisePropertyChanged("ShowSelectionList");
                }
            }
        }

        /// <summary>
        /// Read from the settings when bound; onAppearing raises it, so a change made in the
        /// settings shows on return.
        /// </summary>
        public bool SearchFilterIsVisible => SystemSettings.Instance.ManualSelectionSearchFieldEnabled;
        public string SearchFilterPlaceholder => ResourceMobile.SEARCH + "...";

        /// <summary>The current level, as the selection path stands.</summary>
        public SelectionLevel Level => _level;

        /// <summary>
        /// A List has no change events of its own, so each change to the trail is followed by a
        /// manual RaisePropertyChanged.
        /// </summary>
        public List<BreadCrumbItem> BreadCrumbs { get; private set; } = new List<BreadCrumbItem>();

        public ObservableCollection<ManualSelectionItem> FilteredVehicleList
        {
            get { return _filteredVehicleList; }
            set
            {
                if (value != _filteredVehicleList)
                {
                    _filteredVehicleList = value;
                    RaisePropertyChanged("FilteredVehicleList");
                }
            }
        }

        public string SearchFilter
        {
            get { return _searchFilter; }
            set
            {
                // Null is treated as empty, so a box cleared to null does not count as a change.
                if ((value ?? string.Empty) != _searchFilter)
                {
                    _searchFilter = value ?? string.Empty;
                    RaisePropertyChanged("SearchFilter");
                    applyFilter();
                }
            }
        }

        /// <summary>
        /// Selecting a row chooses it; the page clears the selection again.
        /// </summary>
        public ManualSelectionItem SelectedListViewItem
        {
            get { return _selectedListViewItem; }
            set
            {
                if (value != _selectedListViewItem)
                {
                    _selectedListViewItem = value;
                    RaisePropertyChanged("SelectedListViewItem");
                    // Ignored while a level loads, so a tap cannot start a second selection over a
                    // running one. The task is discarded because a property setter cannot await
                    // it.
                    if (value != null && !IsBusy)
                        _ = onItemSelected(value);
                }
            }
        }

        #endregion

        public ManualSelectionViewModel()
        {
            _qualaraLogger = DependencyService.Get<IQualaraLogManager>().GetLog();
            AppearingCommand = new RelayCommand(async () => await onAppearing());
            HomeCommand = new RelayCommand(async () => await Application.Current.MainPage.Navigation.PopToRootAsync());
            // Assigns through the property, so the filter is applied again.
            ResetSearchFilterCommand = new RelayCommand(() => SearchFilter = string.Empty);
            // The parameter arrives as object; anything other than a string becomes null, which
            // fails the parse in onBreadCrumb.
            BreadCrumbCommand = new RelayCommand<object>(async (arg) => await onBreadCrumb(arg as string));
        }

        private static string Translate(string key) => (string)new TranslateExtension { Text = key }.ProvideValue(null);

        /// <summary>
        /// A new selection (from the main menu) starts at the makes; a search result starts at the
        /// model infos of the make and model it names. Coming back from the rescue sheet keeps the
        /// level the user was at.
        /// </summary>
        private async Task onAppearing()
        {
            QualaraEdition = QUALARAFunctions.CreateQualaraEditionText();
            DatabaseDescription = QUALARAFunctions.CreateDatabaseDescriptionText();
            RaisePropertyChanged(nameof(SearchFilterIsVisible));

            var vehicle = QUALARAVehicle.Instance;
            // The search flag is used once and cleared, so a later return to the page does not
            // restart at the model infos.
            if (vehicle.IsSearchRequest)
            {
                vehicle.IsSearchRequest = false;
                Title = vehicleTypeText(vehicle.VehicleType);
                // The crumbs come from the make and model the search set; a missing make or model
                // gives a crumb with null text.
                BreadCrumbs = new List<BreadCrumbItem>
                {
                    new BreadCrumbItem { Text = vehicle.VehicleMake?.MakeName, CommandParameter = SelectionLevel.SELECTIONLEVEL_MAKE.ToString() },
                    new BreadCrumbItem { Text = vehicle.VehicleModel?.ModelName, CommandParameter = SelectionLevel.SELECTIONLEVEL_MODEL.ToString() }
                };
                RaisePropertyChanged(nameof(BreadCrumbs));
                // clearFrom keeps the make and model for this level, so the model infos of the
                // searched model load.
                await loadLevel(SelectionLevel.SELECTIONLEVEL_MODEL_INFO);
            }
            else if (_level == SelectionLevel.SELECTIONLEVEL_DEFAULT || vehicle.VehicleMake == null)
            {
                vehicle.ResetQUALARAVehicle();
                Title = vehicleTypeText(vehicle.VehicleType);
                BreadCrumbs = new List<BreadCrumbItem>();
                RaisePropertyChanged(nameof(BreadCrumbs));
                await loadLevel(SelectionLevel.SELECTIONLEVEL_MAKE);
            }
        }

        /// <summary>
        /// A crumb leads back to its level: the choices from that level on are dropped.
        /// </summary>
        private async Task onBreadCrumb(string level)
        {
            // Example: the crumb text "SELECTIONLEVEL_MODEL" parses to that level.
            if (!Enum.TryParse(level, out SelectionLevel target))
                return;

            // Keeps the crumbs before the first one for the target level. With crumbs for make,
            // model and model info, tapping the model crumb leaves only the make crumb. Skipped
            // levels have no crumb.
            BreadCrumbs = BreadCrumbs.TakeWhile(c => c.CommandParameter != level).ToList();
            RaisePropertyChanged(nameof(BreadCrumbs));
            // quickSelect is off, so a level with a single entry is shown instead of being chosen
            // again straight away.
            await loadLevel(target, false);
        }

        private async Task onItemSelected(ManualSelectionItem item)
        {
            var vehicle = QUALARAVehicle.Instance;
            // Only the enum order decides which level follows; empty levels are skipped later, in
            // loadLevel.
            var next = _level + 1;
            // ItemObject must have the type that the current level's query returned, or the cast
            // throws.
            switch (_level)
            {
                case SelectionLevel.SELECTIONLEVEL_MAKE:
                    vehicle.VehicleMake = (Make)item.ItemObject;
                    break;
                case SelectionLevel.SELECTIONLEVEL_MODEL:
                    vehicle.VehicleModel = (Model)item.ItemObject;
                    break;
                case SelectionLevel.SELECTIONLEVEL_MODEL_INFO:
                    vehicle.VehicleModelInfo = (ModelInfo)item.ItemObject;
                    break;
                case SelectionLevel.SELECTIONLEVEL_EXTRA_MODEL_INFO:
                    vehicle.VehicleExtraModelInfo = (ExtraModelInfo)item.ItemObject;
                    break;
                case SelectionLevel.SELECTIONLEVEL_BODY_STYLE:
                    vehicle.VehicleBodyStyle = (BodyStyle)item.ItemObject;
                    break;
                case SelectionLevel.SELECTIONLEVEL_BODY_STYLE_INFO:
                    vehicle.VehicleBodyStyleInfo = (BodyStyleInfo)item.ItemObject;
                    break;
                case SelectionLevel.SELECTIONLEVEL_ROOFTOP_TYPE:
                    vehicle.VehicleRooftopType = (RooftopType)item.ItemObject;
                    break;
                // The last level adds no crumb and loads no next level; _level stays at model
                // year, so returning to the page shows this list again.
                case SelectionLevel.SELECTIONLEVEL_MODEL_YEAR:
                    vehicle.VehicleModelYear = (ModelYear)item.ItemObject;
                    await openVehicle(vehicle);
                    return;
                // Levels without a case do nothing.
                default:
                    return;
            }

            // The crumb records the level just chosen, so tapping it reloads that level's list.
            BreadCrumbs.Add(new BreadCrumbItem { Text = item.ItemDescription, CommandParameter = _level.ToString() });
            RaisePropertyChanged(nameof(BreadCrumbs));
            await loadLevel(next);
        }

        /// <summary>
        /// Loads the entries of a level for the choices made so far. An empty body style info or
        /// rooftop type level is passed over; with QuickSelect on, a level with a single entry is
        /// chosen at once, unless it is loaded from its crumb.
        /// </summary>
        private async Task loadLevel(SelectionLevel level, bool quickSelect = true)
        {
            // A locked vehicle type stops here with a message; nothing is cleared and IsBusy is
            // never set.
            if (QUALARAFunctions.IsVehicleTypeLockedInLiteEdition(QUALARAVehicle.Instance.VehicleType))
            {
                await new DialogService().DisplayAlert(ResourceMobile.MESSAGE_VRS_REQUEST_WARNING, ResourceMobile.VEHICLE_UNAVAILABLE_IN_CURRENT_LICENSE);
                return;
            }

            IsBusy = true;
            try
            {
                var vehicle = QUALARAVehicle.Instance;
                var vt = vehicle.VehicleType;
                var region = SystemSettings.Instance.QUALARA_Region;
                vehicle.VehicleRegion = region;
                // The choices of this level and all later levels are dropped before the query, so
                // stale lower choices cannot feed it.
                clearFrom(vehicle, level);

                // A data access object is created and initialised again for each level load, with
                // the language in use now.
                var qualaraDB = new QUALARADataAccessFactory().Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                string lng_abbr = Utils.GetCompatibleLanguageAbbreviation(null);
                qualaraDB.Initialise(QUALARAFunctions.DBPath, lng_abbr);
                // The language code is kept on the vehicle, so openVehicle queries the graphics in
                // the same language.
                vehicle.VehicleLanguageCode = lng_abbr;

                List<ManualSelectionItem> items;
                switch (level)
                {
                    case SelectionLevel.SELECTIONLEVEL_MAKE:
                        items = toItems(await qualaraDB.GetMakes(vt, region), m => m.MakeName);
                        break;
                    case SelectionLevel.SELECTIONLEVEL_MODEL:
                        items = toItems(await qualaraDB.GetModels(vehicle.VehicleMake.MakeID, vt, region), m => m.ModelName);
                        break;
                    case SelectionLevel.SELECTIONLEVEL_MODEL_INFO:
                        // A model info without a name shows a placeholder caption, so its row is
                        // not blank.
                        items = toItems(await qualaraDB.GetModelInfos(SystemSettings.Instance.WorstCase, vehicle.VehicleMake.MakeID, vehicle.VehicleModel.ModelID, vt, region),
                            m => string.IsNullOrEmpty(m.ModelInfoName) ? ResourceMobile.EMPTY_MODEL_INFO_CAPTION : m.ModelInfoName);
                        break;
                    case SelectionLevel.SELECTIONLEVEL_EXTRA_MODEL_INFO:
                        items = toItems(await qualaraDB.GetExtraModelInfos(vehicle.VehicleMake.MakeID, vehicle.VehicleModelInfo.ModelInfoID, vt, region), m => m.ExtraModelInfoName);
                        break;
                    case SelectionLevel.SELECTIONLEVEL_BODY_STYLE:
                        items = toItems(await qualaraDB.GetBodyStyles(vehicle.VehicleExtraModelInfo.ExtraModelInfoID, vt, region), b => b.BodyStyleName);
                        break;
                    case SelectionLevel.SELECTIONLEVEL_BODY_STYLE_INFO:
                        items = toItems(await qualaraDB.GetBodyStyleInfos(vehicle.VehicleBodyStyle.BodyStyleID, vt, region), b => b.BodyStyleInfoName);
                        break;
                    case SelectionLevel.SELECTIONLEVEL_ROOFTOP_TYPE:
                        // The rooftop query uses every choice so far, including the body style
                        // info ids.
                        items = toItems(await qualaraDB.GetRooftopTypes(vehicle.VehicleMake.MakeID, vehicle.VehicleModel.ModelID, vehicle.VehicleModelInfo.ModelInfoID,
                            vehicle.VehicleExtraModelInfo.ExtraModelInfoID, vehicle.VehicleBodyStyle.BodyStyleID, bodyStyleInfoIds(vehicle), vt, region), r => r.RooftopName);
                        break;
                    case SelectionLevel.SELECTIONLEVEL_MODEL_YEAR:
                        // A null rooftop id is passed when the rooftop level was skipped or
                        // nothing was chosen there.
                        items = toItems(await qualaraDB.GetModelYears(SystemSettings.Instance.ShowUKMYIdentifyer, SystemSettings.Instance.QUALARA_Country,
                            vehicle.VehicleMake.MakeID, vehicle.VehicleModel.ModelID, vehicle.VehicleModelInfo.ModelInfoID, vehicle.VehicleExtraModelInfo.ExtraModelInfoID,
                            vehicle.VehicleBodyStyle.BodyStyleID, bodyStyleInfoIds(vehicle), vehicle.VehicleRooftopType?.RooftopId, vt, region), y => y.ToString());
                        break;
                    // A level without a query returns with the list unchanged, although clearFrom
                    // has already run.
                    default:
                        return;
                }

                // Reached only when the query succeeded; an exception leaves the previous level
                // and list in place.
                _level = level;
                // Example: a body style without body style infos loads the rooftop types instead;
                // if those are empty too, the model years load. Other empty levels are shown as
                // empty lists.
                if (items.Count == 0 && (level == SelectionLevel.SELECTIONLEVEL_BODY_STYLE_INFO || level == SelectionLevel.SELECTIONLEVEL_ROOFTOP_TYPE))
                {
                    // The nested call keeps the quickSelect setting; its finally clears IsBusy
                    // before this call's finally does.
                    await loadLevel(level + 1, quickSelect);
                    return;
                }

                if (items.Count == 0)
                    DependencyService.Get<IToastMessage>()?.ShortAlert(ResourceMobile.NO_MATCH_FOUND, "");

                _levelItems = items;
                // The filter is cleared through the field, so the setter's own applyFilter does
                // not run; the change is raised by hand and the filter applied once below.
                _searchFilter = string.Empty;
                RaisePropertyChanged(nameof(SearchFilter));
                applyFilter();

                // Example: a model with a single model info chooses it and loads the extra model
                // infos in the same call chain, possibly as far as the rescue sheet.
                if (items.Count == 1 && quickSelect && SystemSettings.Instance.QuickSelect)
                    await onItemSelected(items[0]);
            }
            catch (Exception ex)
            {
                // Failures are only logged. The previous list stays, but the vehicle's choices
                // from this level on have already been cleared.
                _qualaraLogger.Error(ex, ex.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Loads the model year's graphic and opens the rescue sheet of the chosen vehicle.
        /// </summary>
        private async Task openVehicle(QUALARAVehicle vehicle)
        {
            var qualaraDB = new QUALARADataAccessFactory().Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
            qualaraDB.Initialise(QUALARAFunctions.DBPath, vehicle.VehicleLanguageCode);
            // Uses the language that loadLevel stored on the vehicle.
            var graphics = await qualaraDB.GetVehicleGraphics(vehicle.VehicleModelYear.ModelGraphicID);
            // With no graphic, a toast is shown and the page stays on the model years.
            if (graphics == null || graphics.Count == 0)
            {
                DependencyService.Get<IToastMessage>()?.ShortAlert(ResourceMobile.NO_MATCH_FOUND, "");
                return;
            }

            // Only the first graphic returned is used.
            vehicle.VehicleGraphic = graphics[0];
            await Application.Current.MainPage.Navigation.PushAsync(new VehicleGraphicPage());
        }

        /// <summary>
        /// Turned into a list, so the query gets a fixed snapshot of the ids.
        /// </summary>
        private static IEnumerable<uint> bodyStyleInfoIds(QUALARAVehicle vehicle) => vehicle.VehicleBodyStyleInfos.Select(b => b.BodyStyleInfoID).ToList();

        /// <summary>Drops the choices of the given level and the levels after it.</summary>
        private static void clearFrom(QUALARAVehicle vehicle, SelectionLevel level)
        {
            // Each check holds for the given level and every level before it: clearing from
            // SELECTIONLEVEL_MODEL keeps the make and clears everything after it.
            if (level <= SelectionLevel.SELECTIONLEVEL_MAKE) vehicle.VehicleMake = null;
            if (level <= SelectionLevel.SELECTIONLEVEL_MODEL) vehicle.VehicleModel = null;
            if (level <= SelectionLevel.SELECTIONLEVEL_MODEL_INFO) vehicle.VehicleModelInfo = null;
            if (level <= SelectionLevel.SELECTIONLEVEL_EXTRA_MODEL_INFO) vehicle.VehicleExtraModelInfo = null;
            if (level <= SelectionLevel.SELECTIONLEVEL_BODY_STYLE) vehicle.VehicleBodyStyle = null;
            // Reset to an empty list rather than null, so bodyStyleInfoIds can enumerate it.
            if (level <= SelectionLevel.SELECTIONLEVEL_BODY_STYLE_INFO) vehicle.VehicleBodyStyleInfos = new List<BodyStyleInfo>();
            if (level <= SelectionLevel.SELECTIONLEVEL_ROOFTOP_TYPE) vehicle.VehicleRooftopType = null;
            // The model year and graphic are cleared whatever the level.
            vehicle.VehicleModelYear = null;
            vehicle.VehicleGraphic = null;
        }

        private static List<ManualSelectionItem> toItems<T>(ResultSet<T> results, Func<T, string> description)
        {
            // A null result set counts as no entries.
            return (results ?? new ResultSet<T>(new T[0]))
                .Select(r => new ManualSelectionItem { ItemObject = r, ItemDescription = description(r) })
                .ToList();
        }

        private void applyFilter()
        {
            // Trimmed first; an empty filter shows every entry.
            var filter = _searchFilter.Trim();
            // Case-insensitive substring match in the current culture, so the filter "ab" matches
            // "Cab". A null description matches only the empty filter.
            FilteredVehicleList = new ObservableCollection<ManualSelectionItem>(
                _levelItems.Where(i => filter.Length == 0 || (i.ItemDescription ?? string.Empty).IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0));
        }

        private static string vehicleTypeText(VehicleType vehicleType)
        {
            switch (vehicleType)
            {
                case VehicleType.VEHICLE_TYPE_CAR: return ResourceMobile.MENU_ITEM_CARS_VANS;
                case VehicleType.VEHICLE_TYPE_TRUCK: return ResourceMobile.MENU_ITEM_TRUCKS;
                case VehicleType.VEHICLE_TYPE_BUS: return ResourceMobile.MENU_ITEM_BUSES;
                case VehicleType.VEHICLE_TYPE_SPECIAL: return ResourceMobile.MENU_ITEM_SPECIAL_VEHICLES;
                case VehicleType.VEHICLE_TYPE_CAMPER: return ResourceMobile.MENU_ITEM_CAMPERS;
                case VehicleType.VEHICLE_TYPE_MOTOR: return ResourceMobile.MENU_ITEM_MOTORS;
                case VehicleType.VEHICLE_TYPE_AGRICULTURAL_VEHICLE: return ResourceMobile.MENU_ITEM_AGRICULTURAL_VEHICLES;
                case VehicleType.VEHICLE_TYPE_CONSTRUCTION_VEHICLE: return ResourceMobile.MENU_ITEM_CONSTRUCTION_VEHICLES;
                case VehicleType.VEHICLE_TYPE_VESSEL: return ResourceMobile.MENU_ITEM_VESSELS;
                case VehicleType.VEHICLE_TYPE_TRAILER: return ResourceMobile.MENU_ITEM_TRAILERS;
                case VehicleType.VEHICLE_TYPE_ENERGY_STORAGE_SYSTEMS: return ResourceMobile.MENU_ITEM_ENERGY_STORAGE_SYSTEM;
                // Vehicle types without a case show the unknown-type text.
                default: return ResourceMobile.VEHICLE_TYPE_UNKNOWN;
            }
        }
    }
}
