/*
 * View model for the management screen. AppearingCommand runs onAppearing, which sets the title
 * and edition text, builds the menu for the current app mode, prepares the privacy statement page
 * for the current platform and fills DatabaseDescription. Each menu item is bound to one of the
 * RelayCommands, and each of those opens a page or dialog. IsBusy makes them skip taps while
 * another navigation is still running. DatabaseDescription is refreshed again when the
 * subscription changes and when an "UpdateDBPageStack" message arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Xamarin.Forms;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Views;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Mobile.App.Models;
using Essentials = QUALARA.Mobile.App.Essentials;
using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Subscription.Enums;
using QUALARA.Mobile.App.Models.Enums;

namespace QUALARA.Mobile.App.ViewModels
{
	/// <summary>
	/// Exposes bindable text, a menu and commands for the management page.
	/// </summary>
	public class QUALARAManagementViewModel : ViewModelBase
	{
		#region PRIVATE FIELDS
		/// <summary>
		/// Backs IsBusy. It is set at the start of each open method and cleared in its finally
		/// block, so it works as a simple re-entry guard.
		/// </summary>
		bool _isBusy;

		/// <summary>
		/// Replaced as a whole on each appearing and never changed in place.
		/// </summary>
		IReadOnlyList<MenuItem> _managementMenu;

		static IQualaraLogger? _qualaraLogger;
		readonly IQualaraLogManager _qualaraLogManager;

		/// <summary>
		/// Used only on Android. Null means it could not be built, for example because there was no
		/// internet connection.
		/// </summary>
		ContentPage? _privacyStatementPage;
		/// <summary>
		/// Used on platforms other than Android. Null means no local document path was found.
		/// </summary>
		ContentPage? _documentViewerPage;
		#endregion

		#region COMMANDS
		public RelayCommand PreferencesCommand { get; private set; }
		public RelayCommand UpdateManagementCommand { get; private set; }
		public RelayCommand LicenseManagementCommand { get; private set; }
		public RelayCommand PrivacyStatementCommand { get; private set; }
		public RelayCommand AppearingCommand { get; private set; }
		#endregion

		#region CONSTRUCTOR
		public QUALARAManagementViewModel()
		{
			// RelayCommand takes an Action, so each async lambda runs fire-and-forget. Exceptions
			// are therefore caught and logged inside the open methods.
			PreferencesCommand = new RelayCommand(async () => await openPreferences()
				.ConfigureAwait(false));
			UpdateManagementCommand = new RelayCommand(async () => await openUpdateManagement()
				.ConfigureAwait(false));
			LicenseManagementCommand = new RelayCommand(async () => await openLicenseManagement()
				.ConfigureAwait(false));
			PrivacyStatementCommand = new RelayCommand(async () => await openPrivacyStatement()
				.ConfigureAwait(false));
			AppearingCommand = new RelayCommand(onAppearing);
			// The logger comes from the DependencyService registration. Every error path below
			// writes to it.
			_qualaraLogManager = DependencyService.Get<IQualaraLogManager>();
			_qualaraLogger = _qualaraLogManager.GetLog();

			// A subscription change only refreshes the database description. The menu is rebuilt
			// on the next appearing.
			QUALARAFunctions.SubscriptionChanged += QualaraSubscriptionChanged;

			// Builds the text as the label, then the localised region, then the version in
			// parentheses, for example "label region (version)". The property is set on the main
			// thread because the page is bound to it.
			MessagingCenter.Subscribe<object>(this, "UpdateDBPageStack", (s) =>
			{
				Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
				{
					DatabaseDescription = ResourceMobile.CRSDATABASE_LABEL + " " +
										  DatabaseRegion.localisedDBRegion(SystemSettings.Instance.QUALARA_Region) + " (" +
										  QUALARAFunctions.DBVersion + ")";
				});
			});
		}
		#endregion

		#region METHODS
		private void onAppearing()
		{
			QualaraEdition = QUALARAFunctions.CreateQualaraEditionText();
			Title = ResourceMobile.PAGE_TITLE_CRSMANAGEMENT;

			// The document page is built asynchronously and not awaited, so onAppearing finishes
			// before the page is ready. Android builds its web page synchronously instead.
			if (Device.RuntimePlatform != Device.Android)
				createDocumentViewerPage().ConfigureAwait(false);
			else
				createPrivacyStatementsPage();

			AppMode appMode = QUALARAFunctions.GetAppMode();

			List<MenuItem> menu = new List<MenuItem>();

			// Demo mode gets two items (preferences and licence). Full mode gets four. Any other
			// mode gets an empty menu.
			if (appMode == AppMode.APPMODE_QUALARA_DEMO)
			{
				menu.Add(new MenuItem
					{Text = ResourceMobile.CRSMNGT_MENU_ITEM_PREFERENCES, Command = PreferencesCommand});
				menu.Add(new MenuItem
					{Text = ResourceMobile.MY + " " + ResourceMobile.QUALARA_CAMELCASE, Command = LicenseManagementCommand});
			}
			else if(appMode == AppMode.APPMODE_QUALARA_FULL)
			{
				menu.Add(new MenuItem
					{Text = ResourceMobile.CRSMNGT_MENU_ITEM_PREFERENCES, Command = PreferencesCommand});
				menu.Add(new MenuItem
					{Text = ResourceMobile.CRSMNGT_MENU_ITEM_UPDATEMANAGEMENT, Command = UpdateManagementCommand});
				menu.Add(new MenuItem
					{Text = ResourceMobile.MY + " " + ResourceMobile.QUALARA_CAMELCASE, Command = LicenseManagementCommand});
				menu.Add(new MenuItem
					{Text = ResourceMobile.PRIVACY_STATEMENT, Command = PrivacyStatementCommand});
			}

			// A new list is assigned each time, so the setter always raises PropertyChanged.
			ManagementMenu = menu.AsReadOnly();

			DatabaseDescription = QUALARAFunctions.CreateDatabaseDescriptionText();
		}

		private async Task openPreferences()
		{
			// Returns at once if another open method is still in progress.
			if (IsBusy)
				return;

			IsBusy = true;

			try
			{
				await Application.Current.MainPage.Navigation.PushAsync(new SettingsPage())
					.ConfigureAwait(false);
			}
			catch (Exception e)
			{
				_qualaraLogger.Error(e, e.Message);
			}
			finally
			{
				IsBusy = false;
			}
		}

		private async Task openUpdateManagement()
		{
			if (IsBusy)
				return;

			IsBusy = true;

			try
			{
				string actionSheetAction = ResourceMobile.CONTINUE_DEMO;

				// The action sheet is shown only when subscription info exists and the mode is not
				// full. When the info is null, the code opens UpdateManagementPage directly.
				if (QUALARAFunctions.QualaraActivation.SubscriptionInfo != null && 
				    QUALARAFunctions.QualaraActivation.SubscriptionInfo.AppMode != AppMode.APPMODE_QUALARA_FULL)
				{
					// The sheet returns the text of the tapped button, which is compared with the
					// resource strings below. Cancel, Continue demo or dismissing the sheet does
					// nothing more.
					actionSheetAction = await Application.Current.MainPage.DisplayActionSheet(
						$"{ResourceMobile.MSG_FUNCTIONALITY_NOT_AVAILABLE_DEMO}" +
						$"{Environment.NewLine}{ResourceMobile.WHAT_TO_DO}",
						ResourceMobile.CANCEL, null,
						ResourceMobile.ACTIVATE, ResourceMobile.BUY_A_LICENSE,
						ResourceMobile.CONTINUE_DEMO).ConfigureAwait(false);

					if (!string.IsNullOrWhiteSpace(actionSheetAction))
					{
						if (actionSheetAction == ResourceMobile.ACTIVATE)
						{
							// Marshalled to the UI thread because ConfigureAwait(false) may have
							// resumed on another thread.
							Device.BeginInvokeOnMainThread(async () =>
							{
								await Application.Current.MainPage.Navigation.PushAsync(new ActivationPage())
									.ConfigureAwait(false);
							});
						}
						else if (actionSheetAction == ResourceMobile.BUY_A_LICENSE)
						{
							Device.BeginInvokeOnMainThread(() =>
							{
								// Opens the store in the external browser.
								Device.OpenUri(new Uri("https://www.vendor-store.example/shop"));
							});
						}
					}
				}
				else
				{
					await Application.Current.MainPage.Navigation.PushAsync(new UpdateManagementPage())
						.ConfigureAwait(false);
				}
			}
			catch (Exception e)
			{
				_qualaraLogger.Error(e, e.Message);
			}
			finally
			{
				IsBusy = false;
			}
		}

		private async Task openLicenseManagement()
		{
			if (IsBusy)
				return;

			IsBusy = true;

			try
			{
				await Application.Current.MainPage.Navigation.PushAsync(new ActivationPage())
					.ConfigureAwait(false);
			}
			catch (Exception e)
			{
				_qualaraLogger.Error(e, e.Message);
			}
			finally
			{
				IsBusy = false;
			}
		}

		private async Task openPrivacyStatement()
		{
			if (IsBusy)
				return;

			IsBusy = true;

			try
			{
				if (Device.RuntimePlatform == Device.Android)
				{
					// On Android the page must exist and the connection must not be reported as
					// unavailable at the moment of the tap. Otherwise the user sees an alert.
					if (_privacyStatementPage != null && 
					    QUALARAFunctions.InternetAvailable != InternetAvailability.UNAVAILABLE)
					{
						await Application.Current.MainPage.Navigation.PushAsync(_privacyStatementPage);
					}
					else
					{
						await Application.Current.MainPage.DisplayAlert(
							ResourceMobile.FAILED_TO_OPEN_PRIVACY_STATEMENT,
							ResourceMobile.INTERNET_CONNECTION_IS_REQUIRED,
							ResourceMobile.OK);
					}
				}
				else
				{
					// On other platforms only the existence of the built page is checked.
					if (_documentViewerPage != null)
					{
						await Application.Current.MainPage.Navigation.PushAsync(_documentViewerPage);
					}
					else
					{
						await Application.Current.MainPage.DisplayAlert(
							ResourceMobile.FAILED_TO_OPEN_PRIVACY_STATEMENT,
							ResourceMobile.INTERNET_CONNECTION_IS_REQUIRED,
							ResourceMobile.OK);
					}
				}
			}
			catch (Exception e)
			{
				_qualaraLogger.Error(e, e.Message);
			}
			finally
			{
				IsBusy = false;
			}
		}

		/// <summary>
		/// Asks the document service to resolve a local path. An empty path clears the page, which
		/// makes the privacy command show its alert.
		/// </summary>
		private async Task createDocumentViewerPage()
		{
			FennozoDocService privacyStatementService = new FennozoDocService(FennozoDocType.PRIVACY_STATEMENT);
			await privacyStatementService.GetPathToDocument();

			if (!string.IsNullOrEmpty(privacyStatementService.ModDocumentPath))
			{
				_documentViewerPage = new DocumentViewerBuilder()
					.SetFilePath(privacyStatementService.ModDocumentPath)
					.SetTitle(ResourceMobile.PRIVACY_STATEMENT)
					.SetFileSize(privacyStatementService.FileSize)
					.Build();
			}
			else
			{
				_documentViewerPage = null;
			}
		}
		
		/// <summary>
		/// Builds a page with a web view that shows the remote PDF for the current language.
		/// Without internet the page is cleared.
		/// </summary>
		private void createPrivacyStatementsPage()
		{
			try
			{
				if (QUALARAFunctions.InternetAvailable != InternetAvailability.UNAVAILABLE)
				{
					_privacyStatementPage = new ContentPage();
					_privacyStatementPage.Title = ResourceMobile.PRIVACY_STATEMENT;
					var docViewer = new WebView();
					docViewer.HorizontalOptions = LayoutOptions.FillAndExpand;
					docViewer.VerticalOptions = LayoutOptions.FillAndExpand;

					Language logLang = new Language();
					// Single throws if no language, or more than one, matches the locale. The
					// catch below then logs the error and leaves the page unchanged.
					var lang = logLang.LanguageList.Single(s => s.LanguageLocale == SystemSettings.Instance.QUALARA_Language)
						.LanguageAbbreviation.ToLower();

					// Falls back to "enu" when the abbreviation is empty.
					if (String.IsNullOrEmpty(lang))
						lang = "ENU".ToLower();

					// For lang "enu" this gives
					// {DocBaseAddress}/qualara-documents/Privacy_Policy/enu/Fennozo_Privacy_Policy_enu.pdf.
					var fileLocation =
						$"{SystemSettings.Instance.DocBaseAddress}/qualara-documents/Privacy_Policy/{lang}/Fennozo_Privacy_Policy_{lang}.pdf";
					// The PDF address is embedded as the url parameter of an online document
					// viewer, so the web view can display the PDF.
					docViewer.Source =
						$"https://drive.google.com/viewerng/viewer?embedded=true&url={fileLocation}";
					_qualaraLogger.Info(
						$"privacy statement page source set to: {docViewer.Source}");

					_privacyStatementPage.Content = docViewer;
				}
				else
				{
					_privacyStatementPage = null;
				}
			}
			catch (Exception e)
			{
				_qualaraLogger.Error(e, e.Message);
			}
		}
		#endregion

		#region PROPERTIES
		public bool IsBusy
		{
			get => _isBusy;
			set
			{
				// Raises PropertyChanged only when the value actually changes.
				if (value != _isBusy)
				{
					_isBusy = value;
					RaisePropertyChanged(nameof(IsBusy));
				}
			}
		}

		private string _Title = string.Empty;
		public string Title
		{
			get => _Title;
			set
			{
				// Set also compares the values before raising, so this check only skips that call.
				if (value != _Title)
					Set(ref _Title, value);
			}
		}

		private string _qualaraEdition = string.Empty;
		public string QualaraEdition
		{
			get => _qualaraEdition;
			set
			{
				if (value != _qualaraEdition)
				{
					_qualaraEdition = value;
					RaisePropertyChanged(nameof(QualaraEdition));
				}
			}
		}

		private string _databaseDescription = string.Empty;
		public string DatabaseDescription
		{
			get => _databaseDescription;
			set
			{
				if (value != _databaseDescription)
				{
					_databaseDescription = value;
					RaisePropertyChanged(nameof(DatabaseDescription));
				}
			}
		}

		public IReadOnlyList<MenuItem> ManagementMenu
		{
			get => _managementMenu;
			// Unlike the other setters, this one raises PropertyChanged even for the same list.
			set
			{
				_managementMenu = value;
				RaisePropertyChanged(nameof(ManagementMenu));
			}
		}
		#endregion

		#region EVENT HANDLERS
		/// <summary>
		/// Recomputes the description from the current subscription state. It can run on whatever
		/// thread raises the event.
		/// </summary>
		private void QualaraSubscriptionChanged(object sender, EventArgs e)
		{
			DatabaseDescription = QUALARA.Mobile.App.Models.QUALARAFunctions.CreateDatabaseDescriptionText();
		}
		#endregion
	}
}
