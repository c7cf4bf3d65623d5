/*
 * Draws the rescue sheet of the vehicle held in QUALARAVehicle.Instance as SVG text for a web
 * view, and handles the sheet's share, favourites and knowledge-base menus. renderAsync builds a
 * key from the vehicle and its registration data, and skips drawing when that key is already shown
 * unless forced. Size changes, app resume and the refresh command force a redraw. The size comes
 * from the page and falls back to 1000 by 700 before any is known. IsBusy is set during drawing
 * and during the knowledge-base fetch, and renderAsync does nothing while it is set.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Essentials.Interfaces;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Mobile.App.Views;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.KnowledgeBase;
using QUALARA.Fennozo.KnowledgeBase.Models.Builders;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Fennozo.Resources.Windows;
using com.fennozo.StringCrypto;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.ViewModels
{
    /// <summary>
    /// The rescue sheet of the vehicle chosen (QUALARAVehicle.Instance): its .mpf graphic is
    /// extracted from the data archive and turned into SVG by the graphics engine (SvgGraphic, 020)
    /// at the page's size, and shown in the web view. From here the sheet is shared, the vehicle
    /// added to the favourites, and the knowledge-base documents of the vehicle opened.
    /// </summary>
    public class VehicleGraphicViewModel : ViewModelBase
    {
        #region private members...

        /// <summary>
        /// Used when the page has not reported a size yet, while the size fields are still 0.
        /// </summary>
        private const double DefaultWidth = 1000;
        private const double DefaultHeight = 700;

        /// <summary>
        /// Used only by share. It comes from the constructor's argument.
        /// </summary>
        private readonly IShareWrapper _shareWrapper;

        /// <summary>
        /// The last page size. It stays 0 until reported, and renderAsync treats 0 as unknown.
        /// </summary>
        private double _width;
        private double _height;
        /// <summary>
        /// Key of the sheet currently shown. A different renderKey result means the shown SVG is
        /// out of date.
        /// </summary>
        private string _renderedFor;
        /// <summary>
        /// Model record id the cached knowledge-base result was fetched for. It is null until this
        /// instance first fetches, so the first fetch attempt of each instance always fetches when
        /// a model year exists.
        /// </summary>
        private uint? _kbFetchedFor;
        private string _svgSource = string.Empty;
        private string _svgBaseUrl = string.Empty;
        private bool _showGraphic;
        /// <summary>
        /// Full opacity at rest. Drawing dims it to 0.3 and restores it afterwards.
        /// </summary>
        private double _graphicOpacity = 1;
        private bool _isBusy;
        private string _status = string.Empty;
        private bool _showFavouritesMenu;
        private bool _showKbItemsMenu;
        private bool _showKbOptions;
        private string _kbTitle = string.Empty;
        /// <summary>
        /// Holds the document titles shown in the knowledge-base menu. It is replaced, not edited,
        /// on each opening.
        /// </summary>
        private ObservableCollection<string> _kbOptions = new ObservableCollection<string>();

        #endregion

        #region Logger members...

        private static IQualaraLogger _qualaraLogger;

        #endregion

        #region public members...

        public RelayCommand AppearingCommand { get; private set; } = null;
        public RelayCommand DisappearingCommand { get; private set; } = null;
        public RelayCommand ShareCommand { get; private set; } = null;
        public RelayCommand FavoriteCommand { get; private set; } = null;
        public RelayCommand RefreshCommand { get; private set; } = null;
        public RelayCommand KbOptionsCommand { get; private set; } = null;
        public RelayCommand HomeCommand { get; private set; } = null;
        public RelayCommand CancelPopupCommand { get; private set; } = null;
        public RelayCommand<string> FavouriteItemTappedCommand { get; private set; } = null;
        public RelayCommand<string> KbItemTappedCommand { get; private set; } = null;

        /// <summary>
        /// These labels are looked up again each time they are read, through the translate
        /// extension or the resources.
        /// </summary>
        public string ShareLabel => Translate("SHARE");
        public string AddToFavouritesLabel => ResourceMobile.CRSVEHICLE_FAVOURITES_ADD_TO_LIST;
        public string RefreshLabel => ResourceMobile.REFRESH;
        public string KBLabel => Translate("KNOWLEDGE_BASE");
        public string HomeLabel => Translate("HOME");

        public string SvgSource
        {
            get { return _svgSource; }
            set
            {
                if (value != _svgSource)
                {
                    _svgSource = value;
                    RaisePropertyChanged("SvgSource");
                }
            }
        }

        public string SvgBaseUrl
        {
            get { return _svgBaseUrl; }
            set
            {
                if (value != _svgBaseUrl)
                {
                    _svgBaseUrl = value;
                    RaisePropertyChanged("SvgBaseUrl");
                }
            }
        }

        public bool ShowGraphic
        {
            get { return _showGraphic; }
            set
            {
                if (value != _showGraphic)
                {
                    _showGraphic = value;
                    RaisePropertyChanged("ShowGraphic");
                }
            }
        }

        public double GraphicOpacity
        {
            get { return _graphicOpacity; }
            set
            {
                if (value != _graphicOpacity)
                {
                    _graphicOpacity = value;
                    RaisePropertyChanged("GraphicOpacity");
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

        public string Status
        {
            get { return _status; }
            set
            {
                if (value != _status)
                {
                    _status = value;
                    RaisePropertyChanged("Status");
                }
            }
        }

        public bool ShowFavouritesMenu
        {
            get { return _showFavouritesMenu; }
            set
            {
                if (value != _showFavouritesMenu)
                {
                    _showFavouritesMenu = value;
                    RaisePropertyChanged("ShowFavouritesMenu");
                }
            }
        }

        public bool ShowKbItemsMenu
        {
            get { return _showKbItemsMenu; }
            set
            {
                if (value != _showKbItemsMenu)
                {
                    _showKbItemsMenu = value;
                    RaisePropertyChanged("ShowKbItemsMenu");
                }
            }
        }

        public bool ShowKbOptions
        {
            get { return _showKbOptions; }
            set
            {
                if (value != _showKbOptions)
                {
                    _showKbOptions = value;
                    RaisePropertyChanged("ShowKbOptions");
                }
            }
        }

        public string KbTitle
        {
            get { return _kbTitle; }
            set
            {
                if (value != _kbTitle)
                {
                    _kbTitle = value;
                    RaisePropertyChanged("KbTitle");
                }
            }
        }

        public ObservableCollection<string> KbOptions
        {
            get { return _kbOptions; }
            set
            {
                if (value != _kbOptions)
                {
                    _kbOptions = value;
                    RaisePropertyChanged("KbOptions");
                }
            }
        }

        #endregion

        public VehicleGraphicViewModel(IShareWrapper shareWrapper)
        {
            _shareWrapper = shareWrapper;
            _qualaraLogger = DependencyService.Get<IQualaraLogManager>().GetLog();
            AppearingCommand = new RelayCommand(async () => await onAppearing());
            // Leaving the page closes both popup menus, so neither is open when the page is shown
            // again.
            DisappearingCommand = new RelayCommand(() => { ShowFavouritesMenu = false; ShowKbItemsMenu = false; });
            ShareCommand = new RelayCommand(async () => await share());
            FavoriteCommand = new RelayCommand(() => ShowFavouritesMenu = true);
            // Refresh always redraws, even when the key is unchanged.
            RefreshCommand = new RelayCommand(async () => await renderAsync(true));
            KbOptionsCommand = new RelayCommand(async () => await showKbDocuments());
            HomeCommand = new RelayCommand(async () => await Application.Current.MainPage.Navigation.PopToRootAsync());
            CancelPopupCommand = new RelayCommand(() => { ShowFavouritesMenu = false; ShowKbItemsMenu = false; });
            FavouriteItemTappedCommand = new RelayCommand<string>(async (key) => await onFavouriteItemTapped(key));
            KbItemTappedCommand = new RelayCommand<string>(async (title) => await openKbDocument(title));
        }

        private static string Translate(string key) => (string)new TranslateExtension { Text = key }.ProvideValue(null);

        /// <summary>
        /// Only stores the size; the next draw uses it, and nothing is redrawn here.
        /// </summary>
        public void SetNewGraphicSize(double width, double height)
        {
            _width = width;
            _height = height;
        }

        public void OnAppResume()
        {
            // Forced, because resuming does not change renderKey and an unforced call would skip.
            // It is queued on the main thread, which updates the bound properties.
            Device.BeginInvokeOnMainThread(async () => await renderAsync(true));
        }

        /// <summary>The sheet is drawn for the page's size, so a new size draws it again.</summary>
        public void OnGraphicPageSizeChanged(double width, double height)
        {
            // Non-positive sizes and repeats of the stored size are ignored. For example, a second
            // report of 400 by 800 after 400 by 800 draws nothing.
            if (width <= 0 || height <= 0 || (width == _width && height == _height))
                return;
            SetNewGraphicSize(width, height);
            Device.BeginInvokeOnMainThread(async () => await renderAsync(true));
        }

        private async Task onAppearing()
        {
            // The knowledge-base button follows the setting each time the page appears.
            ShowKbOptions = SystemSettings.Instance.KBEnabled;
            // Unforced, so returning to the page with the same vehicle keeps the sheet already
            // drawn.
            await renderAsync(false);
        }

        /// <summary>
        /// File number of the current graphic, or null when there is none. share names its file
        /// after it.
        /// </summary>
        private static string fileNr => QUALARAVehicle.Instance.VehicleGraphic?.VehicleGraphicVehicleFileNr;

        /// <summary>What the drawn sheet shows: the vehicle, its file and its registration data.</summary>
        private static string renderKey(QUALARAVehicle vehicle) => string.Join("|", vehicle.VehicleModelYear?.ModelRecID, vehicle.VehicleGraphic?.VehicleGraphicVehicleFileNr,
            vehicle, vehicle.VehicleRegInfo?.RegNr, vehicle.VehicleRegInfo?.FuelType, vehicle.VehicleRegInfo?.WeightInKg, vehicle.UpToDate);

        /// <summary>
        /// Draws the sheet of the current vehicle, unless it is already drawn (force draws again).
        /// </summary>
        public async Task renderAsync(bool force)
        {
            // Reads the shared vehicle at call time, so a draw always shows whichever vehicle is
            // current then.
            var vehicle = QUALARAVehicle.Instance;
            var graphic = vehicle.VehicleGraphic;
            var key = renderKey(vehicle);
            // A call that arrives while a draw runs is dropped, not queued. For example, a size
            // change during a draw shows only after the next forced call.
            if (graphic == null || IsBusy || (!force && _renderedFor == key))
                return;

            IsBusy = true;
            // The old sheet stays visible but dimmed while the new one is made.
            GraphicOpacity = 0.3;
            Status = ResourceMobile.EXTRACTING_DATA_FILE;
            // Created before the try, so the finally block can always dispose its engine.
            var svgGraphic = new SvgGraphic();
            try
            {
                // The graphic file is named after the vehicle file number with the .mpf extension.
                // It is extracted to the temp folder, from which it is read below.
                var mpfFile = graphic.VehicleGraphicVehicleFileNr + ".mpf";
                var error = await QUALARAFunctions.ExtractFromDataFile(mpfFile, QUALARAStorageLocation.QUALARA_STORAGEFOLDER_TEMP);
                // Each later step runs only while error is 0, so the first non-zero code skips the
                // remaining steps and the export.
                if (error == 0 && svgGraphic.AllocateSvgEngine())
                {
                    // Engine defaults are set first: region, language, mode, working folder and
                    // logo files. Reading the file and setting the vehicle data follow.
                    error = svgGraphic.InitDefaultValues(vehicle.VehicleRegion, SystemSettings.Instance.QUALARA_Language, QUALARAMode.CRSMODE_SVG_APP,
                        QUALARAFunctions.TempPath, Path.Combine(QUALARAFunctions.LogosPath, LogoDisplay.GetDefaultLogoName()),
                        Path.Combine(QUALARAFunctions.LogosPath, "qualara_footer_logo.svg"), true, true, true, true, true);
                    if (error == 0)
                        error = await svgGraphic.ReadMultiPlatformFileAsync(Path.Combine(QUALARAFunctions.TempPath, mpfFile));
                    if (error == 0)
                        error = svgGraphic.SetVehicleFileInfo(vehicle.VehicleModelYear?.ModelRecID.ToString(), graphic.VehicleGraphicVehicleFileNr, graphic.VehicleGraphicUpdVersion, QUALARAFunctions.DBVersion);
                    // Registration data is added only when the vehicle carries it. The same fields
                    // are part of renderKey, so a change in them causes a redraw.
                    if (error == 0 && vehicle.VehicleRegInfo != null)
                        error = svgGraphic.SetVehicleRegistrationInfo(vehicle.VehicleRegInfo.RegNr, vehicle.VehicleRegInfo.FuelType, vehicle.VehicleRegInfo.WeightInKg, vehicle.UpToDate);
                    // The menu buttons' captions; with empty component texts 020 uses its own for the sheet's locale.
                    if (error == 0)
                        error = svgGraphic.ParseLanguageSpecificInterfaceStrings(string.Empty, string.Empty,
                            Resource.SVG_UI_BTN_SHOW_ROOF_CAP, Resource.SVG_UI_BTN_HIDE_ROOF_CAP, Resource.SVG_UI_BTN_SHOW_SIDE_CAP, Resource.SVG_UI_BTN_HIDE_SIDE_CAP,
                            Resource.SVG_UI_BTN_SHOW_SEAT_CAP, Resource.SVG_UI_BTN_HIDE_SEAT_CAP, Resource.SVG_UI_BTN_SHOW_DEAC_CAP, Resource.SVG_UI_BTN_HIDE_DEAC_CAP,
                            Resource.SVG_UI_BTN_SHOW_INFO_CAP, Resource.SVG_UI_BTN_HIDE_INFO_CAP, Resource.SVG_UI_BTN_SHOW_FIRE_CAP, Resource.SVG_UI_BTN_HIDE_FIRE_CAP,
                            Resource.SVG_UI_BTN_SHOW_WATER_CAP, Resource.SVG_UI_BTN_HIDE_WATER_CAP, Resource.SVG_UI_BTN_SHOW_LGND_CAP, Resource.SVG_UI_BTN_HIDE_LGND_CAP,
                            Resource.SVG_UI_BTN_SHOW_RECOVERY_CAP, Resource.SVG_UI_BTN_HIDE_RECOVERY_CAP, Resource.SVG_UI_HEADER_REG_NR_CAP, Resource.SVG_UI_HEADER_FUELTYPE_CAP,
                            Resource.SVG_UI_HEADER_VIN_CAP, Resource.SVG_UI_HEADER_WEIGHT_CAP);
                }

                // Each unknown size falls back on its own; width 0 and height 800 give 1000 by
                // 800.
                var width = _width > 0 ? _width : DefaultWidth;
                var height = _height > 0 ? _height : DefaultHeight;
                // Width and height are passed for both size pairs. Any earlier error yields an
                // empty string without exporting.
                var svg = error == 0 ? await svgGraphic.ExportSvgBuffer(width, height, width, height, graphic.VehicleGraphicComponents, vehicle.ToString(), string.Empty, 0) : string.Empty;
                if (string.IsNullOrEmpty(svg))
                {
                    // Logs both the step's code and the engine's own last error text.
                    _qualaraLogger.Error($"Rescue sheet {graphic.VehicleGraphicVehicleFileNr} could not be drawn, error {error} / {svgGraphic.GetLastError()}");
                    Status = ResourceMobile.AN_ERROR_OCCURRED;
                    ShowGraphic = false;
                    // _renderedFor is not updated, so the next unforced call tries again.
                    return;
                }

                // Falls back to an empty string when no platform service is registered or it
                // returns null.
                SvgBaseUrl = DependencyService.Get<IVehicleGraphicSoure>()?.CreateVehicleGraphicSourceLocation(string.Empty) ?? string.Empty;
                SvgSource = svg;
                // Recorded only after success; this is what lets an unforced call on appearing
                // skip the redraw.
                _renderedFor = key;
                Status = string.Empty;
                ShowGraphic = true;
            }
            catch (Exception ex)
            {
                // An exception keeps the previous sheet and its visibility, and _renderedFor is
                // unchanged; only the status changes.
                _qualaraLogger.Error(ex, ex.Message);
                Status = ResourceMobile.AN_ERROR_OCCURRED;
            }
            finally
            {
                // Runs on every path, including the early return above, releasing the engine,
                // restoring opacity and clearing IsBusy.
                svgGraphic.DisposeSvgEngine();
                GraphicOpacity = 1;
                IsBusy = false;
            }
        }

        /// <summary>Writes the drawn sheet to a file in the temp folder and shares it.</summary>
        private async Task share()
        {
            // There is nothing to share until a sheet has been drawn.
            if (string.IsNullOrEmpty(SvgSource))
                return;
            // Overwrites any earlier file with the same vehicle file number in the temp folder.
            var file = Path.Combine(QUALARAFunctions.TempPath, fileNr + ".svg");
            File.WriteAllText(file, SvgSource);
            // Passes the file's absolute URI, with the vehicle's text as both the first and the
            // third argument.
            await _shareWrapper.ShareRequestAsync(QUALARAVehicle.Instance.ToString(), new Uri(file).AbsoluteUri, QUALARAVehicle.Instance.ToString());
        }

        private async Task onFavouriteItemTapped(string key)
        {
            // The menu closes on any tap, whatever key it carried.
            ShowFavouritesMenu = false;
            var vehicle = QUALARAVehicle.Instance;
            // Keys are resource names compared through nameof, not translated captions. An unknown
            // key does nothing after the menu closes.
            if (key == nameof(ResourceMobile.CRSVEHICLE_FAVOURITES_ADD_TO_LIST) && vehicle.VehicleModelYear != null)
            {
                var recId = vehicle.VehicleModelYear.ModelRecID;
                // A vehicle already in the favourites by model record id is not added again, but
                // the toast still shows the current count.
                if (!QUALARAFunctions.QUALARAFavourites.Any(f => f.RecID == recId))
                {
                    QUALARAFunctions.QUALARAFavourites.Add(new QUALARAFavourite
                    {
                        RecID = recId,
                        RegNr = vehicle.VehicleRegInfo?.RegNr,
                        FuelType = vehicle.VehicleRegInfo?.FuelType,
                        WeigtInKg = vehicle.VehicleRegInfo?.WeightInKg
                    });
                    // Raised only when the list actually grew.
                    QUALARAFunctions.OnFavouritesChanged();
                }
                DependencyService.Get<IToastMessage>()?.ShortAlert(string.Format(ResourceMobile.MENU_ITEM_VEHICLE_FAVOURITES_COUNT, QUALARAFunctions.QUALARAFavourites.Count), "");
            }
            else if (key == nameof(ResourceMobile.CRSVEHICLE_FAVOURITES_SHOW_LIST))
            {
                await Application.Current.MainPage.Navigation.PushAsync(new VehicleFavouritesListPage());
            }
        }

        /// <summary>
        /// Loads the knowledge-base documents of the vehicle (014, through the gateway when that is
        /// set) and lists them by title.
        /// </summary>
        private async Task showKbDocuments()
        {
            var vehicle = QUALARAVehicle.Instance;
            IsBusy = true;
            try
            {
                // Fetches when nothing is cached or the cache belongs to another model record id.
                // A vehicle without a model year never fetches and lists whatever result it
                // already holds.
                if ((vehicle.VehicleKBResult == null || _kbFetchedFor != vehicle.VehicleModelYear?.ModelRecID) && vehicle.VehicleModelYear != null)
                {
                    var settings = SystemSettings.Instance;
                    // The settings page stores the password encrypted.
                    var kbPassword = StringCryptoFunctions.Default.DecryptString(settings.KBServicePassword);
                    // The gateway switch picks server address, port, user name and password as one
                    // set. The decrypted knowledge-base password is used for the server only in
                    // the direct case.
                    var viaGateway = settings.UseQualaraGateway;
                    var client = new FennozoKnowledgeBaseClientBuilder()
                        .ConnectViaQUALARAGateway(viaGateway)
                        .SetBypassSystemProxy(settings.BypassSystemProxy)
                        .SetFennozoKBServer(viaGateway ? settings.QualaraGatewayBaseAddress : settings.ApiServiceBaseAddress,
                                            viaGateway ? settings.QualaraGatewayPort : settings.ApiServicePort,
                                            viaGateway ? settings.QualaraGatewayUsername : settings.KBServiceUsername,
                                            viaGateway ? settings.QualaraGatewayPassword : kbPassword)
                        .Build();
                    // Whichever server is used, the request carries the knowledge-base user name
                    // and decrypted password, and the language as its numeric locale.
                    var request = new KnowledgeBaseRequestInfoBuilder()
                        .SetRecId(vehicle.VehicleModelYear.ModelRecID)
                        .SetLocale((int)settings.QUALARA_Language)
                        .SetUserName(settings.KBServiceUsername)
                        .SetPassword(kbPassword)
                        .Build();
                    var result = await client.VehicleDocument.GetKnowledgeBaseDocuments(request);
                    // A null reply still stores an empty result, so the menu opens with no entries
                    // and no refetch happens for the same model. Each document's title is its file
                    // group's name.
                    vehicle.VehicleKBResult = new QUALARAVehicleKBResult
                    {
                        Contact = result?.ContactEmail,
                        KBDocuments = (result?.KBDocuments ?? Enumerable.Empty<Fennozo.KnowledgeBase.Models.KBReply.KBDocument>())
                            .Select(d => new QUALARAVehicleKBDocument { Url = d.Url, Title = d.FileGroup.ToString() }).ToList()
                    };
                    // Recorded after the result is stored, so an exception above leaves the old
                    // key and the next tap fetches again.
                    _kbFetchedFor = vehicle.VehicleModelYear.ModelRecID;
                }

                KbTitle = KBLabel;
                // Titles are file-group names, so two documents of the same group share a title.
                // openKbDocument then opens the first of them.
                KbOptions = new ObservableCollection<string>(vehicle.VehicleKBResult?.KBDocuments?.Select(d => d.Title) ?? Enumerable.Empty<string>());
                ShowKbItemsMenu = true;
            }
            catch (Exception ex)
            {
                _qualaraLogger.Error(ex, ex.Message);
                // On failure a short toast is shown and the menu is not opened.
                DependencyService.Get<IToastMessage>()?.ShortAlert(ResourceMobile.REQUEST_FAILED, "");
            }
            finally
            {
                // Cleared on every path, so renderAsync is not blocked after a failed fetch.
                IsBusy = false;
            }
        }

        private async Task openKbDocument(string title)
        {
            // Looks the tapped title up again in the cached list. If the title is no longer
            // present, the method returns and the menu stays open.
            var document = QUALARAVehicle.Instance.VehicleKBResult?.KBDocuments?.FirstOrDefault(d => d.Title == title);
            if (document == null)
                return;
            ShowKbItemsMenu = false;
            // The document's address is kept on the shared vehicle, and the title and address as
            // the document to view.
            QUALARAVehicle.Instance.SelectedKBDocument = document.Url;
            QUALARAFunctions.DocToView = new Document(document.Title, document.Url);
            // The web page has no appearing hook: its view model gets the document before the push.
            Locator.ViewModelLocator.DocumentViewer.Title = document.Title;
            // Android's WebView does not render PDF itself, so the address goes to an online viewer, as on the FAQ page.
            Locator.ViewModelLocator.DocumentViewer.Uri = $"https://drive.google.com/viewerng/viewer?embedded=true&url={document.Url}";
            await Application.Current.MainPage.Navigation.PushAsync(new DocumentWebViewPage());
        }
    }
}
