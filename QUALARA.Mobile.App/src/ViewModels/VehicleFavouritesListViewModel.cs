/*
 * Shows the stored favourites as a selectable list that is rebuilt on each appearance by looking
 * up every favourite's vehicle and wrapping it in a ManualSelectionItem. Selection changes come
 * back through SelectionItemChanged, which refreshes the select-all caption and the delete-button
 * visibility. Removing items deletes them from both the displayed list and
 * QUALARAFunctions.QUALARAFavourites, raises OnFavouritesChanged and recounts the title. Tapping
 * an item copies its vehicle into the shared QUALARAVehicle.Instance before opening the graphic
 * page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Views;
using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Resources.Mobile;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.ViewModels
{
	/// <summary>
	/// Lists the saved favourites as selectable items. QualaraFavouriteList is filled on appearing and
	/// emptied on disappearing, while QUALARAFunctions.QUALARAFavourites stays the stored source.
	/// </summary>
	public class VehicleFavouritesListViewModel : ViewModelBase
	{
		#region Fields

		private string _title = string.Empty;
		private string _databaseDescription = string.Empty;
		private string _qualaraEdition = string.Empty;

		private ObservableCollection<ManualSelectionItem> _qualaraFavouriteList = null;

		/// <summary>
		/// Static, so each new instance's constructor replaces the one logger that all instances
		/// share.
		/// </summary>
		private static IQualaraLogger _qualaraLogger = null;
		private readonly IQualaraLogManager _qualaraLogManager = null;

		#endregion //..end fields

		#region Commands

		public RelayCommand AppearingCommand { get; private set; }
		public RelayCommand DisappearingCommand { get; private set; }
		public RelayCommand<ManualSelectionItem> ItemTappedCommand { get; private set; }

		public RelayCommand<ManualSelectionItem> RemoveItemCommand { get; private set; }

		public RelayCommand SelectButtonTapCommand { get; }

		public RelayCommand ClearListCommand { get; }

		#endregion //..end commands

		#region Properties

		 /// <summary>
		 /// Replacing the collection refreshes IsDeleteButtonVisible because that property reads
		 /// it; adding or removing items does not, so the handlers raise it themselves.
		 /// </summary>
		 public ObservableCollection<ManualSelectionItem> QualaraFavouriteList
		{
			get => _qualaraFavouriteList;
			set
			{
				if (value != _qualaraFavouriteList)
				{
					_qualaraFavouriteList = value;
					RaisePropertyChanged(nameof(QualaraFavouriteList));
					RaisePropertyChanged(nameof(IsDeleteButtonVisible));
				}
			}
		}
		
		public string Title
		{
			get => _title;
			set
			{
				if (value != _title)
				{
					_title = value;
					RaisePropertyChanged(nameof(Title));
				}
			}
		} //..end property

		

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
		} //..end property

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
		} //..end property

		/// <summary>
		/// DESELECT_ALL is returned only when the list is non-empty and every item is selected. An
		/// empty list and a partly selected list both give SELECT_ALL; for example, three items
		/// with two selected gives SELECT_ALL.
		/// </summary>
		public string SelectAllText
		{
			get
			{
				if (!QualaraFavouriteList.Any())
					return ResourceMobile.SELECT_ALL;
				else if (QualaraFavouriteList.All((item) => item.IsSelected))
					return ResourceMobile.DESELECT_ALL;

				return ResourceMobile.SELECT_ALL;
			}
		}

		/// <summary>
		/// True once at least one item is selected; a null collection yields false instead of
		/// throwing.
		/// </summary>
		public bool IsDeleteButtonVisible => QualaraFavouriteList?.Any((item) => item.IsSelected) ?? false;
		
		#endregion // end properties

		#region Constructor
		public VehicleFavouritesListViewModel()
		{

			// onAppearing and onItemTapped run inside async lambdas, so the command returns at
			// their first await and does not wait for them to finish.
			AppearingCommand = new RelayCommand(async () => await onAppearing());
			DisappearingCommand = new RelayCommand(() => onDisappearing());
			ItemTappedCommand = new RelayCommand<ManualSelectionItem>(async (arg) => await onItemTapped(arg));
			RemoveItemCommand = new RelayCommand<ManualSelectionItem>((item) => onItemRemove(item));
			ClearListCommand = new RelayCommand(onClearList);
			SelectButtonTapCommand = new RelayCommand(onSelectAllTapped);


			// Created here so that onAppearing, onDisappearing and the item handlers always find a
			// collection.
			QualaraFavouriteList = new ObservableCollection<ManualSelectionItem>();

			_qualaraLogManager = DependencyService.Get<IQualaraLogManager>();
			_qualaraLogger = _qualaraLogManager.GetLog();
			_qualaraLogger.Info("VehicleFavouritesListViewModel constructor called.");
		} //..end constructor
		  
		#endregion //..end constructor


		void onItemRemove(ManualSelectionItem item)
		{
			// Matches the stored favourite by model record ID; ItemObject is assumed to be a
			// QUALARAVehicle with a model year.
			var itemToRemove = QUALARAFunctions.QUALARAFavourites
											.Where((f) => f.RecID == (item.ItemObject as QUALARAVehicle).VehicleModelYear.ModelRecID)
											.ToList()
											.FirstOrDefault();

			// The stored favourite is removed only when a match is found and the item was still in
			// the displayed list, so a repeated call for the same item changes nothing.
			if (itemToRemove != null && QualaraFavouriteList.Remove(item)) //mag worden verwijderd
			{
				QUALARAFunctions.QUALARAFavourites.Remove(itemToRemove);
				QUALARAFunctions.OnFavouritesChanged();
				updateTitle();
				RaisePropertyChanged(nameof(IsDeleteButtonVisible));
				RaisePropertyChanged(nameof(SelectAllText));
			}
		}

		void onClearList()
		{
			// Copied with ToList because onItemRemove removes from QualaraFavouriteList while this
			// loop runs.
			var itemsToRemove = QualaraFavouriteList.Where((item) => item.IsSelected).ToList();
			itemsToRemove.ForEach((item) => onItemRemove(item));

			updateTitle();

			// The page closes only once nothing is left. Four items with all four selected
			// navigates back; if any unselected item remains, the page stays open.
			if (!QualaraFavouriteList.Any())
				NavigateBack();
		}

		void onSelectAllTapped()
		{
			// Selection toggles as a whole: when every item is selected all are cleared, otherwise
			// all are selected, so a partly selected list becomes fully selected. On an empty list
			// All is true and nothing changes.
			if (QualaraFavouriteList.All((item) => item.IsSelected))
			{
				QualaraFavouriteList.ToList().ForEach((item) => item.IsSelected = false);
			}
			else
			{
				QualaraFavouriteList.ToList().ForEach((item) => item.IsSelected = true);
			}
		}

		async Task onItemTapped(ManualSelectionItem tappedItem)
		{
			// Only exact ManualSelectionItem and QUALARAVehicle types pass; subclasses are ignored. A
			// null ItemObject would throw here.
			if (tappedItem != null
				&& tappedItem.GetType() == typeof(ManualSelectionItem)
				&& tappedItem.ItemObject.GetType() == typeof(QUALARAVehicle)
			)
			{
				var qualaraVehicle = tappedItem.ItemObject as QUALARAVehicle;
				// Fields are copied one by one into the shared singleton rather than replacing it,
				// so code reading QUALARAVehicle.Instance sees the tapped vehicle.
				QUALARAVehicle.Instance.VehicleRegion = qualaraVehicle.VehicleRegion;
				QUALARAVehicle.Instance.VehicleType = qualaraVehicle.VehicleType;
				QUALARAVehicle.Instance.VehicleLanguageCode = qualaraVehicle.VehicleLanguageCode;
				QUALARAVehicle.Instance.VehicleMake = qualaraVehicle.VehicleMake;
				QUALARAVehicle.Instance.VehicleModel = qualaraVehicle.VehicleModel;
				QUALARAVehicle.Instance.VehicleModelInfo = qualaraVehicle.VehicleModelInfo;
				QUALARAVehicle.Instance.VehicleExtraModelInfo = qualaraVehicle.VehicleExtraModelInfo;
				QUALARAVehicle.Instance.VehicleBodyStyle = qualaraVehicle.VehicleBodyStyle;
				QUALARAVehicle.Instance.VehicleBodyStyleInfo = qualaraVehicle.VehicleBodyStyleInfo;
				QUALARAVehicle.Instance.VehicleRooftopType = qualaraVehicle.VehicleRooftopType;
				QUALARAVehicle.Instance.VehicleModelYear = qualaraVehicle.VehicleModelYear;
				QUALARAVehicle.Instance.VehicleGraphic = qualaraVehicle.VehicleGraphic;
				QUALARAVehicle.Instance.VehicleRegInfo = qualaraVehicle.VehicleRegInfo;

				await Application.Current.MainPage.Navigation.PushAsync(new VehicleGraphicPage()); // vehicle graphic page
			}
		} //..end method

		async Task onAppearing()
		{
			// The count comes from the stored favourites, not the displayed items, so vehicles
			// skipped below are still counted.
			Title = string.Format(ResourceMobile.MENU_ITEM_VEHICLE_FAVOURITES_COUNT, QUALARAFunctions.QUALARAFavourites.Count);
			QualaraEdition = QUALARAFunctions.CreateQualaraEditionText();
			DatabaseDescription = QUALARAFunctions.CreateDatabaseDescriptionText();

			var languages = new Language();
			// Single throws if no language, or more than one, matches the configured locale. The
			// lowercased abbreviation is used both for the lookup and as each vehicle's language
			// code.
			var lng_abbr = languages.LanguageList.Single((s) => s.LanguageLocale == Models.SystemSettings.Instance.QUALARA_Language).LanguageAbbreviation.ToLower();

			
				// Items are appended without clearing first, relying on onDisappearing having
				// emptied the list. The lookups are awaited one after another, so items appear in
				// stored order.
				foreach (var fav in QUALARAFunctions.QUALARAFavourites)
				{
					var qualaraVehicle = new QUALARAVehicle();
					Vehicle tmpQualaraVehicle = await QUALARAFunctions.GetQualaraVehicleInfo(fav.RecID, lng_abbr);

					// Skips a vehicle that cannot be found, so later favourites are still shown.
					if (tmpQualaraVehicle == null)
						continue;

					qualaraVehicle.VehicleRegion = tmpQualaraVehicle.VehicleRegion;
					qualaraVehicle.VehicleType = tmpQualaraVehicle.VehicleType;
					qualaraVehicle.VehicleGraphic = tmpQualaraVehicle.VehicleGraphic;
					qualaraVehicle.VehicleMake = tmpQualaraVehicle.VehicleMake;
					qualaraVehicle.VehicleModel = tmpQualaraVehicle.VehicleModel;
					qualaraVehicle.VehicleModelInfo = tmpQualaraVehicle.VehicleModelInfo;
					qualaraVehicle.VehicleExtraModelInfo = tmpQualaraVehicle.VehicleExtraModelInfo;
					qualaraVehicle.VehicleBodyStyle = tmpQualaraVehicle.VehicleBodyStyle;
					qualaraVehicle.VehicleBodyStyleInfo = tmpQualaraVehicle.VehicleBodyStyleInfo;
					qualaraVehicle.VehicleRooftopType = tmpQualaraVehicle.VehicleRooftopType;
					qualaraVehicle.VehicleModelYear = tmpQualaraVehicle.VehicleModelYear;
					qualaraVehicle.VehicleLanguageCode = lng_abbr;

					// A blank model info name is replaced with a placeholder caption before the
					// item's description is built from the vehicle.
					if (string.IsNullOrEmpty(qualaraVehicle.VehicleModelInfo.ModelInfoName))
					{
						qualaraVehicle.VehicleModelInfo.ModelInfoName = ResourceMobile.EMPTY_MODEL_INFO_CAPTION;
					}
					// Each of the three checks creates the registration info only if it is still
					// missing, so any one of RegNr, FuelType or WeigtInKg is enough to create it,
					// and later fields reuse it.
					if (!string.IsNullOrEmpty(fav.RegNr))
					{
						if (qualaraVehicle.VehicleRegInfo == null)
						{
							qualaraVehicle.VehicleRegInfo = new VehicleRegistrationInfo();
						}
						qualaraVehicle.VehicleRegInfo.RegNr = fav.RegNr;
					}
					if (!string.IsNullOrEmpty(fav.FuelType))
					{
						if (qualaraVehicle.VehicleRegInfo == null)
						{
							qualaraVehicle.VehicleRegInfo = new VehicleRegistrationInfo();
						}
						qualaraVehicle.VehicleRegInfo.FuelType = fav.FuelType;
					}
					if (!string.IsNullOrEmpty(fav.WeigtInKg))
					{
						if (qualaraVehicle.VehicleRegInfo == null)
						{
							qualaraVehicle.VehicleRegInfo = new VehicleRegistrationInfo();
						}
						qualaraVehicle.VehicleRegInfo.WeightInKg = fav.WeigtInKg;
					}

					// SelectionItemChanged is passed to each item as its callback. ItemDetails
					// shows the registration number, or an empty string when no registration info
					// was created.
					QualaraFavouriteList.Add(new ManualSelectionItem(SelectionItemChanged)
					{
						ItemObject = qualaraVehicle,
						ItemDescription = qualaraVehicle.ToString(),
						ItemDetails = qualaraVehicle.VehicleRegInfo == null ? string.Empty : qualaraVehicle.VehicleRegInfo.RegNr
					});
				} //..end foreach

				// Raised once after the loop, because adding items does not refresh these derived
				// properties.
				RaisePropertyChanged(nameof(SelectAllText));
				RaisePropertyChanged(nameof(IsDeleteButtonVisible));

		
		} //..end method

		void onDisappearing()
		{
			// Emptying the list here pairs with onAppearing, which only appends, so each visit
			// shows every favourite once.
			QualaraFavouriteList.Clear();
		}

		void updateTitle()
		{
			Title = string.Format(ResourceMobile.MENU_ITEM_VEHICLE_FAVOURITES_COUNT, QUALARAFunctions.QUALARAFavourites.Count); //vehicle favourites list (number)
		}

		/// <summary>
		/// The argument is ignored; any item change recomputes both derived properties from the
		/// whole list.
		/// </summary>
		void SelectionItemChanged(NorlaToItem selectionItem)
		{
			RaisePropertyChanged(nameof(SelectAllText));
			RaisePropertyChanged(nameof(IsDeleteButtonVisible));
		} //..end m

		void NavigateBack()
		{
			// The pop is dispatched to the main thread, where navigation calls must run.
			Device.BeginInvokeOnMainThread(async () =>
			{
				await Application.Current.MainPage.Navigation.PopAsync();
			});
		}
	} //..end class
}
