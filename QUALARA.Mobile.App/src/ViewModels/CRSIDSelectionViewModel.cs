using QUALARA.Mobile.App.Data;
using QUALARA.Mobile.App.Data.Enums;
using QUALARA.Mobile.App.Data.Interfaces;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Views;
using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Resources.Mobile;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using QUALARA.Fennozo.Subscription;

namespace QUALARA.Mobile.App.ViewModels
{
	public class CRSIDSelectionViewModel : ViewModelBase
	{
		private enum Errors
		{
			CRSIDSELECTIONVIEWMODEL_SUBMITCRSID_INVALID_REC_ID = 12001
		}

		private ObservableCollection<ManualSelectionItem> _qualaraVehicleList;
		private string _recID;
		private uint _rec_id;
		private bool _isBusy;
		private string _qualaraEdition = string.Empty;
		private string _databaseDescription = string.Empty;
		private bool _showWarning;
		private string _warningHeader = "";
		private List<string> _warningMessages;
		private string _warningMessage = "";

		private static QUALARA.Mobile.App.Interfaces.IQualaraLogger _qualaraLogger;
		private readonly QUALARA.Mobile.App.Interfaces.IQualaraLogManager _qualaraLogManager;

		/// <summary>
		/// Gets the appearing command.
		/// </summary>
		/// <value>The appearing command.</value>
		public RelayCommand AppearingCommand { get; private set; }

		/// <summary>
		/// Gets the submit command.
		/// </summary>
		/// <value>The submit command.</value>
		public RelayCommand SubmitCommand { get; private set; }

		/// <summary>
		/// Gets the item tapped command.
		/// </summary>
		/// <value>The item tapped command.</value>
		public RelayCommand<ManualSelectionItem> ItemTappedCommand { get; private set; }

		/// <summary>
		/// Gets the cancel popup command.
		/// </summary>
		/// <value>The cancel popup command.</value>
		public RelayCommand CancelPopupCommand { get; private set; }

		#region Properties
		/// <summary>
		/// Gets or sets a value indicating whether this instance is busy.
		/// </summary>
		/// <value><c>true</c> if this instance is busy; otherwise, <c>false</c>.</value>
		public bool IsBusy
		{
			get { return _isBusy; }
			set
			{
				if (value != _isBusy)
				{
					_isBusy = value;
					RaisePropertyChanged(nameof(IsBusy));
					SubmitCommand.RaiseCanExecuteChanged();
				}
			}
		}

		/// <summary>
		/// Gets or sets the qualara edition.
		/// </summary>
		/// <value>The qualara edition.</value>
		public string QualaraEdition
		{
			get { return _qualaraEdition; }
			set
			{
				if (value != _qualaraEdition)
				{
					_qualaraEdition = value;
					RaisePropertyChanged(nameof(QualaraEdition));
				}
			}
		}

		/// <summary>
		/// Gets or sets the database description.
		/// </summary>
		/// <value>The database description.</value>
		public string DatabaseDescription
		{
			get { return _databaseDescription; }
			set
			{
				if (value != _databaseDescription)
				{
					_databaseDescription = value;
					RaisePropertyChanged(nameof(DatabaseDescription));
				}
			}
		}

		public bool ShowWarning
		{
			get { return _showWarning; }
			set
			{
				if (value != _showWarning)
				{
					_showWarning = value;
					RaisePropertyChanged(nameof(ShowWarning));
				}
			}
		}

		public string WarningHeader
		{
			get { return _warningHeader; }
			set
			{
				if (value != _warningHeader)
				{
					_warningHeader = value;
					RaisePropertyChanged(nameof(WarningHeader));
				}
			}
		}

		public List<string> WarningMessages
		{
			get { return _warningMessages; }
			set
			{
				if (value != _warningMessages)
				{
					_warningMessages = value;
					RaisePropertyChanged(nameof(WarningMessages));
				}
			}
		}

		public string WarningMessage
		{
			get { return _warningMessage; }
			set
			{
				if (value != _warningMessage)
				{
					_warningMessage = value;
					RaisePropertyChanged(nameof(WarningMessage));
				}
			}
		}

		/// <summary>
		/// Gets or sets the qualara vehicle list.
		/// </summary>
		/// <value>The qualara vehicle list.</value>
		public ObservableCollection<ManualSelectionItem> QualaraVehicleList
		{
			get { return _qualaraVehicleList; }
			set
			{
				if (value != _qualaraVehicleList)
				{
					_qualaraVehicleList = value;
					RaisePropertyChanged(nameof(QualaraVehicleList));
				}
			}
		}

		/// <summary>
		/// Gets or sets the rec ID.
		/// </summary>
		/// <value>The rec ID.</value>
		public string RecID
		{
			get { return _recID; }
			set
			{
				if (value != _recID)
				{
					_recID = value;
					RaisePropertyChanged(nameof(RecID));
					// Re-evaluating CanExecute is what reparses the text into _rec_id; without it
					// a submit could search for an older number.
					SubmitCommand.RaiseCanExecuteChanged();
				}
			}
		}
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="CRSIDSelectionViewModel"/> class.
		/// </summary>
		public CRSIDSelectionViewModel()
		{
			AppearingCommand = new RelayCommand(onAppearing);
			SubmitCommand = new RelayCommand(async () => await submitQualaraID(), canSubmit);
			ItemTappedCommand = new RelayCommand<ManualSelectionItem>(async (arg) => await onItemTapped(arg));
			CancelPopupCommand = new RelayCommand(onCancelPopup);

			_qualaraLogManager = DependencyService.Get<QUALARA.Mobile.App.Interfaces.IQualaraLogManager>();
			// The log name is a fixed path string and does not depend on where the app runs.
			_qualaraLogger = _qualaraLogManager.GetLog("/Users/runner/work/1/s/QUALARA.Mobile.App/QUALARA.Mobile.App/ViewModels/CRSIDSelectionViewModel.cs");
			_qualaraLogger.Info($"{nameof(CRSIDSelectionViewModel)} constructor called.");

			QualaraVehicleList = new ObservableCollection<ManualSelectionItem>();
			RecID = string.Empty;

			// "ResetView" clears the typed number and the results. Clearing RecID also
			// re-evaluates whether submit is allowed.
			MessagingCenter.Subscribe<object>(this, "ResetView", (s) =>
			{
				RecID = string.Empty;
				if (QualaraVehicleList?.Count > 0)
				{
					QualaraVehicleList.Clear();
				}
			});
		}

		/// <summary>
		/// Determines whether this instance can submit.
		/// </summary>
		/// <returns><c>true</c> if this instance can submit; otherwise, <c>false</c>.</returns>
		private bool canSubmit()
		{
			bool retValue = false;

			if (!string.IsNullOrWhiteSpace(_recID))
			{
				try
				{
					// canSubmit doubles as the parser: the uint that submitQualaraID searches for is
					// stored here, so the command must be re-evaluated after every RecID change.
					// Text that fails conversion, such as "-5", "abc" or a value above 4294967295,
					// is logged and leaves _rec_id holding the last good value.
					_rec_id = Convert.ToUInt32(_recID);
					retValue = true;
				}
				catch (Exception ex)
				{
					_qualaraLogger.Error(ex, ex.Message);
				}
			}
			// Submitting is also blocked while a search runs.
			return retValue && !IsBusy;
		}

		/// <summary>
		/// Handles the <see cref="E:ItemTapped" /> event.
		/// </summary>
		/// <param name="tappedItem">Manually Selection Item</param>
		private async Task onItemTapped(ManualSelectionItem tappedItem)
		{
			if (tappedItem == null) return;
			// Tapping an unlicensed vehicle only shows the warning; the shared vehicle is left
			// unchanged and no navigation takes place.
			if (!(tappedItem.IsIncludedInLicense))
			{
				string warningMessage = ResourceMobile.VEHICLE_UNAVAILABLE_IN_CURRENT_LICENSE;
				showWarning(ResourceMobile.MESSAGE_VRS_REQUEST_WARNING, warningMessage);
				return;
			}

			// The exact type is compared, so a subclass of QUALARAVehicle would be ignored; a null
			// ItemObject would throw here.
			if (tappedItem.ItemObject.GetType() == typeof(QUALARAVehicle))
			{
				QUALARAVehicle qualaraVehicle = tappedItem.ItemObject as QUALARAVehicle;

				// The choice is copied field by field into the shared QUALARAVehicle.Instance, which
				// the diagram page works from, including VehicleLanguageCode.
				QUALARAVehicle.Instance.VehicleRegion = qualaraVehicle.VehicleRegion;
				QUALARAVehicle.Instance.VehicleType = qualaraVehicle.VehicleType;
				QUALARAVehicle.Instance.VehicleGraphic = qualaraVehicle.VehicleGraphic;
				QUALARAVehicle.Instance.VehicleMake = qualaraVehicle.VehicleMake;
				QUALARAVehicle.Instance.VehicleModel = qualaraVehicle.VehicleModel;
				QUALARAVehicle.Instance.VehicleModelInfo = qualaraVehicle.VehicleModelInfo;
				QUALARAVehicle.Instance.VehicleExtraModelInfo = qualaraVehicle.VehicleExtraModelInfo;
				QUALARAVehicle.Instance.VehicleBodyStyle = qualaraVehicle.VehicleBodyStyle;
				QUALARAVehicle.Instance.VehicleBodyStyleInfo = qualaraVehicle.VehicleBodyStyleInfo;
				QUALARAVehicle.Instance.VehicleRooftopType = qualaraVehicle.VehicleRooftopType;
				QUALARAVehicle.Instance.VehicleModelYear = qualaraVehicle.VehicleModelYear;
				QUALARAVehicle.Instance.VehicleLanguageCode = qualaraVehicle.VehicleLanguageCode;

				await Application.Current.MainPage.Navigation
					.PushAsync(new VehicleGraphicPage());
			}
		}

		/// <summary>
		/// On appearing.
		/// </summary>
		private void onAppearing()
		{
			QualaraEdition = QUALARAFunctions.CreateQualaraEditionText();
			DatabaseDescription = QUALARAFunctions.CreateDatabaseDescriptionText();
		}

		/// <summary>
		/// Submits the qualara identifier.
		/// </summary>
		private async Task submitQualaraID()
		{
			IsBusy = true;
			List<uint> rec_ids = null;
			bool valid = false;

			ICRSDataAccessFactory factory = new QUALARADataAccessFactory();
			ILocalQUALARADataAccess qualaraDB = factory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
			qualaraDB.Initialise(QUALARAFunctions.DBPath);

			int STATE = 1;
			int error = 0;
			int NUM_STATES = 2;
			// Steps run in order until either every step has run or a step sets a non-zero error
			// code. Step 1 checks that the number exists, and step 2 either reports no match or
			// loads the vehicle.
			while (STATE <= NUM_STATES && error == 0)
			{
				switch (STATE)
				{
					case 1:
						// The list is cleared before validating, so an old result never stays on
						// screen next to a new search.
						QualaraVehicleList.Clear();
						// A zero id, including "0" typed by the user, is rejected with the view
						// model's own error code, and step 2 is skipped.
						if (_rec_id > 0)
						{
							valid = await qualaraDB.CheckRecID(_rec_id);
						}
						else
						{
							error = (int)Errors.CRSIDSELECTIONVIEWMODEL_SUBMITCRSID_INVALID_REC_ID;
						}
						break;
					case 2:
						if (!valid)
						{
							// Alert the User that No match was found
							string warningMessage = ResourceMobile.NO_MATCH_FOUND
													+ " "
													+ ResourceMobile.MSG_TRY_ANOTHER_SEARCH_METHOD;

							DependencyService.Get<IToastMessage>().ShortAlert(warningMessage, "");

							// Jump to Last State to exit the Do Loop
							STATE = NUM_STATES;
						}
						else
						{
							rec_ids = new List<uint>();
							rec_ids.Add(_rec_id);

							error = await loadQualaraVehicleList(rec_ids);
						}
						break;
				}
				STATE++;
			}

			// IsBusy is reset only on the normal path; an exception thrown by the data access
			// would leave it true.
			IsBusy = false;
		}

		/// <summary>
		/// Loads the qualara vehicle list.
		/// </summary>
		/// <param name="rec_ids">The rec ids.</param>
		/// <returns></returns>
		private async Task<int> loadQualaraVehicleList(List<uint> rec_ids)
		{
			ICRSDataAccessFactory factory = new QUALARADataAccessFactory();
			ILocalQUALARADataAccess qualaraDB = factory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;

			int STATE = 1;
			int error = 0;
			int NUM_STATES = 1;
			while (STATE <= NUM_STATES && error == 0)
			{
				// Each id needs exactly one vehicle row. A null result or more than one row stops
				// the loop, and any vehicles already added stay in the list.
				if (STATE == 1)
				{
					if (rec_ids.Count == 0)
					{
						STATE = NUM_STATES;
					}
					else
					{
						string lng_abbr = Utils.GetCompatibleLanguageAbbreviation(null);
						// This access object is initialised with the current language
						// abbreviation, which is also stored on each vehicle, so the text shown
						// follows the device language.
						qualaraDB.Initialise(QUALARAFunctions.DBPath, lng_abbr);

						foreach (uint rec_id in rec_ids)
						{
							QUALARAVehicle qualaraVehicle = new QUALARAVehicle();

							ResultSet<Vehicle> result = await qualaraDB.GetQualaraVehicleInfo(rec_id);
							if (result == null || result.Count != 1)
							{
								break;
							}

							qualaraVehicle.VehicleRegion = result[0].VehicleRegion;
							qualaraVehicle.VehicleType = result[0].VehicleType;
							qualaraVehicle.VehicleGraphic = result[0].VehicleGraphic;
							qualaraVehicle.VehicleMake = result[0].VehicleMake;
							qualaraVehicle.VehicleModel = result[0].VehicleModel;
							qualaraVehicle.VehicleModelInfo = result[0].VehicleModelInfo;
							qualaraVehicle.VehicleExtraModelInfo = result[0].VehicleExtraModelInfo;
							qualaraVehicle.VehicleBodyStyle = result[0].VehicleBodyStyle;
							qualaraVehicle.VehicleBodyStyleInfo = result[0].VehicleBodyStyleInfo;
							qualaraVehicle.VehicleRooftopType = result[0].VehicleRooftopType;
							qualaraVehicle.VehicleModelYear = result[0].VehicleModelYear;
							qualaraVehicle.VehicleLanguageCode = lng_abbr;

							// An empty model-info name is replaced by a caption, so the item
							// description is never left with a blank part.
							if (string.IsNullOrEmpty(qualaraVehicle.VehicleModelInfo.ModelInfoName))
							{
								qualaraVehicle.VehicleModelInfo.ModelInfoName = ResourceMobile.EMPTY_MODEL_INFO_CAPTION;
							}

							QualaraVehicleList.Add(new ManualSelectionItem
							{
								ItemObject = qualaraVehicle,
								ItemDescription = qualaraVehicle.ToString(),
								IsIncludedInLicense = IsIncludedInLicense(qualaraVehicle.VehicleType)
							});
						}
					}
				}
				STATE++;
			}
			return error;
		}

		private bool IsIncludedInLicense(QUALARA.Fennozo.Globals.Enums.VehicleType vehicleType)
		{
			// In the lite edition only Car_or_LDT vehicles are licensed, and every other edition
			// licenses every vehicle type.
			return QUALARAFunctions.QualaraActivation.SubscriptionInfo.InLiteEdition()
				? (vehicleType == QUALARA.Fennozo.Globals.Enums.VehicleType.VEHICLE_TYPE_CAR)
				: true;
		}

		private void showWarning(string warningTitle, string warningMessage)
		{
			if (!string.IsNullOrWhiteSpace(warningMessage))
			{
				// A warning that is already showing is not replaced; the user must close it
				// through CancelPopupCommand before another can appear.
				if (!ShowWarning)
				{
					WarningHeader = warningTitle;
					WarningMessage = warningMessage;
					ShowWarning = true;
				}
			}
		}

		private void onCancelPopup()
		{
			ShowWarning = false;
		}
	}
}
