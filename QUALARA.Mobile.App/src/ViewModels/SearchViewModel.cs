/*
 * Lets the user type words and lists the make-and-model entries of the local database that contain
 * all of them. Each appearance reloads the full list for the configured region. Each change of
 * SearchFilter re-runs the filter over that in-memory list, cuts the result to MaxResults and sets
 * a flag for a limit message. Choosing an entry fills the shared QUALARAVehicle singleton and
 * pushes the manual selection page. Disappearing clears the selection, so the same entry can be
 * chosen again on return.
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
    /// Free-text search over every make and model of the database region. At most the first 100
    /// matches are listed; choosing one opens the manual selection at that make and model.
    /// </summary>
    public class SearchViewModel : ViewModelBase
    {
        #region private members...

        /// <summary>
        /// With 250 matches the page lists the first 100 and IsShowingSearchResultsLimitMessage
        /// becomes true. With exactly 100 matches the flag stays false.
        /// </summary>
        private const int MaxResults = 100;

        /// <summary>
        /// Holds the unfiltered database list and is replaced on each appearance. It is never null,
        /// so applyFilter queries it directly.
        /// </summary>
        private List<SearchVehicle> _allVehicles = new List<SearchVehicle>();
        private ObservableCollection<SearchVehicle> _filteredVehicleList = new ObservableCollection<SearchVehicle>();
        private SearchVehicle _selectedSearchVehicle;
        private string _searchFilter = string.Empty;
        private bool _isShowingSearchResultsLimitMessage;

        #endregion

        #region Logger members...

        private static IQualaraLogger _qualaraLogger;

        #endregion

        #region public members...

        public RelayCommand AppearingCommand { get; private set; } = null;
        public RelayCommand DisappearingCommand { get; private set; } = null;
        public RelayCommand HomeCommand { get; private set; } = null;
        public RelayCommand ResetSearchFilterCommand { get; private set; } = null;

        public string HomeLabel => (string)new TranslateExtension { Text = "HOME" }.ProvideValue(null);

        public ObservableCollection<SearchVehicle> FilteredVehicleList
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

        public bool IsShowingSearchResultsLimitMessage
        {
            get { return _isShowingSearchResultsLimitMessage; }
            set
            {
                if (value != _isShowingSearchResultsLimitMessage)
                {
                    _isShowingSearchResultsLimitMessage = value;
                    RaisePropertyChanged("IsShowingSearchResultsLimitMessage");
                }
            }
        }

        public string SearchFilter
        {
            get { return _searchFilter; }
            set
            {
                // Null is stored as an empty string, so the field never holds null and applyFilter
                // can lower-case it without a check. Assigning the same text does not filter
                // again.
                if ((value ?? string.Empty) != _searchFilter)
                {
                    _searchFilter = value ?? string.Empty;
                    RaisePropertyChanged("SearchFilter");
                    // The filter runs synchronously on each change over the in-memory list,
                    // without going back to the database.
                    applyFilter();
                }
            }
        }

        public SearchVehicle SelectedSearchVehicle
        {
            get { return _selectedSearchVehicle; }
            set
            {
                if (value != _selectedSearchVehicle)
                {
                    _selectedSearchVehicle = value;
                    RaisePropertyChanged("SelectedSearchVehicle");
                    // The setter cannot await, so navigation continues after it returns. Setting
                    // null, as Disappearing does, only clears the selection.
                    if (value != null)
                        _ = onVehicleSelected(value);
                }
            }
        }

        #endregion

        public SearchViewModel()
        {
            _qualaraLogger = DependencyService.Get<IQualaraLogManager>().GetLog();
            AppearingCommand = new RelayCommand(async () => await onAppearing());
            // Clearing the selection lets a tap on the same row change the property again when the
            // page is shown later.
            DisappearingCommand = new RelayCommand(() => SelectedSearchVehicle = null);
            HomeCommand = new RelayCommand(async () => await Application.Current.MainPage.Navigation.PopToRootAsync());
            ResetSearchFilterCommand = new RelayCommand(() => SearchFilter = string.Empty);
        }

        private async Task onAppearing()
        {
            try
            {
                // The local database is created and initialised afresh on each appearance, with
                // the compatible language abbreviation.
                var qualaraDB = new QUALARADataAccessFactory().Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                qualaraDB.Initialise(QUALARAFunctions.DBPath, Utils.GetCompatibleLanguageAbbreviation(null));
                // A null result is replaced by an empty list, so the filter never meets null.
                _allVehicles = await qualaraDB.GetAllSearchVehiclesAsync(SystemSettings.Instance.QUALARA_Region) ?? new List<SearchVehicle>();
            }
            catch (Exception ex)
            {
                _qualaraLogger.Error(ex, ex.Message);
                // On failure the list is emptied, so the page lists no matches rather than those
                // of an earlier load.
                _allVehicles = new List<SearchVehicle>();
            }
            // The filter kept from before is applied again, so text typed before leaving the page
            // is matched against the reloaded data.
            applyFilter();
        }

        /// <summary>
        /// Every word typed must occur in the make and model text (case and accents as the
        /// database normalised them); an empty filter lists nothing.
        /// </summary>
        private void applyFilter()
        {
            // The text is split on spaces only and empty pieces are dropped, so "  golf  gti "
            // gives "golf" and "gti". Tabs stay inside words.
            var words = _searchFilter.ToLowerInvariant().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // A vehicle matches when each word is a substring of its normalised description, or of
            // the plain one when that is null. Word order does not matter: "gti golf" matches the
            // same rows as "golf gti".
            var matches = words.Length == 0
                ? new List<SearchVehicle>()
                : _allVehicles.Where(v => words.All(w => (v.NormalizedItemDescription ?? v.SearchItemDescription).ToLowerInvariant().Contains(w))).ToList();

            // The flag uses the full match count, taken before the list is cut to MaxResults.
            IsShowingSearchResultsLimitMessage = matches.Count > MaxResults;
            FilteredVehicleList = new ObservableCollection<SearchVehicle>(matches.Take(MaxResults));
        }

        private async Task onVehicleSelected(SearchVehicle searchVehicle)
        {
            // Entries of vehicle types locked in the lite edition stop here with a warning, and
            // the shared vehicle is left untouched.
            if (QUALARAFunctions.IsVehicleTypeLockedInLiteEdition((VehicleType)searchVehicle.VehicleType))
            {
                await new DialogService().DisplayAlert(ResourceMobile.MESSAGE_VRS_REQUEST_WARNING, ResourceMobile.VEHICLE_UNAVAILABLE_IN_CURRENT_LICENSE);
                return;
            }

            var vehicle = QUALARAVehicle.Instance;
            // The vehicle is reset first, so values from a previously chosen vehicle do not carry
            // into this selection.
            vehicle.ResetQUALARAVehicle();
            vehicle.VehicleType = (VehicleType)searchVehicle.VehicleType;
            vehicle.VehicleMake = new Make { MakeID = searchVehicle.MakeID, MakeName = searchVehicle.MakeName };
            vehicle.VehicleModel = new Model(searchVehicle.ModelID, searchVehicle.ModelName);
            // ManualSelectionPage is created without arguments; the chosen type, make, model and
            // search flag travel in this shared singleton.
            vehicle.IsSearchRequest = true;
            await Application.Current.MainPage.Navigation.PushAsync(new ManualSelectionPage());
        }
    }
}
