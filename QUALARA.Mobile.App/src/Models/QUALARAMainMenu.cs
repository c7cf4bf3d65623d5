/*
 * Builds the ordered list of main-menu entries for a product edition and a database region.
 * GetMainMenuItems opens the local database through the data-access factory and then appends
 * entries in a fixed order. Edition-gated identification entries come first, then a search entry
 * and vehicle-category entries that depend on record counts from that database, then
 * settings-gated ID entries, QR code and favourites entries, and finally FAQ. Each entry gets a
 * light and a dark SVG pair from GetThemedSvgImageSource, and IsInLiteEdition hides most vehicle
 * categories for lite editions.
 */
using QUALARA.Mobile.App.Data;
using QUALARA.Mobile.App.Data.Enums;
using QUALARA.Mobile.App.Data.Interfaces;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using FFImageLoading.Forms;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// Has no fields, so each call to GetMainMenuItems works only with its own arguments, the
    /// shared settings and the database it opens.
    /// </summary>
    public class QUALARAMainMenu
    {
        /// <summary>
        /// Returns the light and dark variants of one embedded SVG. For "car" these are
        /// QUALARA.Mobile.App.Images.car.svg and QUALARA.Mobile.App.Images.car-white.svg. A new icon needs
        /// both files embedded in the App assembly under exactly these names.
        /// </summary>
        private (EmbeddedResourceImageSource lightThemeImage, EmbeddedResourceImageSource darkThemeImage) GetThemedSvgImageSource(string svgName)
        {
            // Resolves resource names against the assembly of the App class, so the SVGs must be
            // embedded there, whichever assembly the caller lives in.
            EmbeddedResourceImageSource ImgSourceCreator(string resourceName)
            {
                return new EmbeddedResourceImageSource(resourceName, typeof(QUALARA.Mobile.App.App).Assembly);
            }

            return (ImgSourceCreator($"QUALARA.Mobile.App.Images.{svgName}.svg"), ImgSourceCreator($"QUALARA.Mobile.App.Images.{svgName}-white.svg"));
        }

        /// <summary>
        /// The order of entries in the returned collection follows the order of the checks below,
        /// so reordering blocks reorders the menu. Every count query is awaited one after another
        /// on the same database object.
        /// </summary>
        public async Task<ObservableCollection<QUALARAMainMenuItem>> GetMainMenuItems(QUALARAProduct qualara_edition, DBRegion region)
        {
            ObservableCollection<QUALARAMainMenuItem> menuList = null;
            int vehiclesCount = 0;

            ICRSDataAccessFactory instance = null;
            ILocalQUALARADataAccess qualaraDB = null;
            bool resetPool = false;
            var assembly = typeof(QUALARAMainMenu).GetTypeInfo().Assembly;

            // The region test compares enum values numerically: any region ordered after NONE
            // passes, while NONE itself or anything ordered before it takes the early return.
            if (!string.IsNullOrWhiteSpace(QUALARAFunctions.DBPath) && region > DBRegion.NONE)
            {
                menuList = new ObservableCollection<QUALARAMainMenuItem>();

                // A new factory is created on every call.
                instance = new QUALARADataAccessFactory();

                // The factory must return an ILocalQUALARADataAccess for LOCAL_DATABASE. Otherwise
                // the as-cast yields null and the Initialise call on the next line throws
                // NullReferenceException.
                qualaraDB = instance.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                // Must run before any count query below, because every later await uses this same
                // initialised instance.
                qualaraDB.Initialise(QUALARAFunctions.DBPath, "", resetPool);
            }
            else
            {
                // Early exit before any database work: the caller gets null, not an empty
                // collection, and must handle that.
                return menuList;
            }

            // License plate entry: only the five RDW-based editions listed, and only while the LP
            // setting is on.
            if (qualara_edition == QUALARAProduct.QUALARA_PRODUCTID_RDW || qualara_edition == QUALARAProduct.QUALARA_PRODUCTID_RDW_LITE || qualara_edition == QUALARAProduct.QUALARA_PRODUCTID_RDW_RSA || qualara_edition == QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS || qualara_edition == QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS_LITE)
            {
                if (SystemSettings.Instance.LPEnabled)
                {
                    var (imgSource, whiteImgSource) = GetThemedSvgImageSource("licenseplate");
                    menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                    {
                        MenuDescription = ResourceMobile.MENU_ITEM_LICENSE_SELECTION,
                        MenuID = Models.Enums.MainMenuItemID.MAINMENU_ITEM_ID_LICENSE_PLATE_SELECTION
                    });
                }
            }

            // VIN entry: VIN, VIN lite and both RDW plus editions. As a result, the RDW plus
            // editions show both the plate entry and the VIN entry.
            if (qualara_edition == QUALARAProduct.QUALARA_PRODUCTID_VIN || qualara_edition == QUALARAProduct.QUALARA_PRODUCTID_VIN_LITE || qualara_edition == QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS || qualara_edition == QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS_LITE)
            {
                if (SystemSettings.Instance.VINEnabled)
                {
                    var (imgSource, whiteImgSource) = GetThemedSvgImageSource("vin");
                    menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                    {
                        MenuDescription = ResourceMobile.MENU_ITEM_VINCODE_SELECTION,
                        MenuID = Models.Enums.MainMenuItemID.MAINMENU_ITEM_ID_VIN_CODE_SELECTION
                    });
                }
            }

            // DC results entry: every edition listed in either of the two blocks above. Editions
            // not listed here, such as STD_LITE, never get this entry.
            if (qualara_edition == QUALARAProduct.QUALARA_PRODUCTID_RDW || qualara_edition == QUALARAProduct.QUALARA_PRODUCTID_VIN || qualara_edition == QUALARAProduct.QUALARA_PRODUCTID_RDW_LITE || qualara_edition == QUALARAProduct.QUALARA_PRODUCTID_VIN_LITE || qualara_edition == QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS || qualara_edition == QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS_LITE)
            {
                if (SystemSettings.Instance.DcResultsEnabled)
                {
                    var (imgSource, whiteImgSource) = GetThemedSvgImageSource("dcResults");
                    menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                    {
                        MenuDescription = ResourceMobile.MENU_ITEM_DC_LIST,
                        MenuID = Models.Enums.MainMenuItemID.MAINMENU_ITEM_ID_DC_RESULTS
                    });
                }
            }

            // Counts every vehicle in the region. Search is offered only when at least one vehicle
            // exists and the search setting is on.
            vehiclesCount = await qualaraDB.CountAllVehiclesAsync(region);
            if (vehiclesCount > 0)
            {
                if (SystemSettings.Instance.SearchEnabled)
                {
                    // Each block builds its own image pair, so no two menu items share an
                    // EmbeddedResourceImageSource instance.
                    var (imgSource, whiteImgSource) = GetThemedSvgImageSource("search");
                    menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                    {
                        MenuDescription = ResourceMobile.MENU_ITEM_SEARCH,
                        MenuID = Models.Enums.MainMenuItemID.MAINMENU_ITEM_ID_SEARCH
                    });
                }
            }

            // Cars and vans are counted for every edition, lite included. Unlike search, this
            // entry has no settings gate, only the count.
            vehiclesCount = await qualaraDB.CountVehicles(VehicleType.VEHICLE_TYPE_CAR, region);
            if (vehiclesCount > 0)
            {
                var (imgSource, whiteImgSource) = GetThemedSvgImageSource("car");
                menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                {
                    MenuDescription = ResourceMobile.MENU_ITEM_CARS_VANS,
                    MenuID = Models.Enums.MainMenuItemID.MAINMENU_ITEM_ID_CARS_VANS
                });
            }

            // Every category from trucks through energy storage systems sits behind this lite
            // check. For lite editions none of these count queries run at all.
            if (!IsInLiteEdition(qualara_edition))
            {
                vehiclesCount = await qualaraDB.CountVehicles(VehicleType.VEHICLE_TYPE_TRUCK, region);
                if (vehiclesCount > 0)
                {
                    var (imgSource, whiteImgSource) = GetThemedSvgImageSource("truck");
                    menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                    {
                        MenuDescription = ResourceMobile.MENU_ITEM_TRUCKS,
                        MenuID = Models.Enums.MainMenuItemID.MAINMENU_ITEM_ID_TRUCKS
                    });
                }
            }

            if (!IsInLiteEdition(qualara_edition))
            {
                vehiclesCount = await qualaraDB.CountVehicles(VehicleType.VEHICLE_TYPE_BUS, region);
                if (vehiclesCount > 0)
                {
                    var (imgSource, whiteImgSource) = GetThemedSvgImageSource("bus");
                    menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                    {
                        MenuDescription = ResourceMobile.MENU_ITEM_BUSES,
                        MenuID = Models.Enums.MainMenuItemID.MAINMENU_ITEM_ID_BUSES
                    });
                }
            }

            if (!IsInLiteEdition(qualara_edition))
            {
                vehiclesCount = await qualaraDB.CountVehicles(VehicleType.VEHICLE_TYPE_SPECIAL, region);
                var (imgSource, whiteImgSource) = GetThemedSvgImageSource("special");
                if (vehiclesCount > 0)
                {
                    // On iOS, a count of exactly 2 adds the entry only when the OS major version
                    // is 10 or higher. Any other positive count, on any platform, adds the entry
                    // directly. Example: count 2 on iOS 9.3 gives no entry, count 3 on iOS 9.3
                    // gives one, and count 2 on Android gives one.
                    if (vehiclesCount == 2 && Device.RuntimePlatform == Device.iOS)
                    {
                        var deviceProperties = QUALARAFunctions.GetDeviceProperties();
                        // System.Version needs at least a major and a minor part. For example,
                        // "12.4" parses, but a bare "12" or a non-numeric SystemVersion throws,
                        // and that exception fails the whole menu build.
                        var systemVersion = new Version(deviceProperties.SystemVersion);
                        if (systemVersion.Major >= 10)
                        {
                            menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                            {
                                MenuDescription = ResourceMobile.MENU_ITEM_SPECIAL_VEHICLES,
                                MenuID = Models.Enums.MainMenuItemID.MAINMENU_ITEM_ID_SPECIAL_VEHICLES
                            });
                        }
                    }
                    else
                    {
                        menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                        {
                            MenuDescription = ResourceMobile.MENU_ITEM_SPECIAL_VEHICLES,
                            MenuID = Models.Enums.MainMenuItemID.MAINMENU_ITEM_ID_SPECIAL_VEHICLES
                        });
                    }
                }
            }

            if (!IsInLiteEdition(qualara_edition))
            {
                vehiclesCount = await qualaraDB.CountVehicles(VehicleType.VEHICLE_TYPE_MOTOR, region);
                if (vehiclesCount > 0)
                {
                    var (imgSource, whiteImgSource) = GetThemedSvgImageSource("motor");
                    menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                    {
                        MenuDescription = ResourceMobile.MENU_ITEM_MOTORS,
                        MenuID = Models.Enums.MainMenuItemID.MAINMENU_ITEM_ID_MOTORS
                    });
                }
            }

            if (!IsInLiteEdition(qualara_edition))
            {
                vehiclesCount = await qualaraDB.CountVehicles(VehicleType.VEHICLE_TYPE_CAMPER, region);
                if (vehiclesCount > 0)
                {
                    // Same iOS rule as for special vehicles: with exactly 2 campers on iOS below
                    // major version 10, the campers entry is left out.
                    if (vehiclesCount == 2 && Device.RuntimePlatform == Device.iOS)
                    {
                        var deviceProperties = QUALARAFunctions.GetDeviceProperties();
                        var systemVersion = new Version(deviceProperties.SystemVersion);
                        if (systemVersion.Major >= 10)
                        {
                            // The camper image pair is built inside each branch, only once the
                            // entry is certain to be added.
                            var (imgSource, whiteImgSource) = GetThemedSvgImageSource("camper");
                            menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                            {
                                MenuDescription = ResourceMobile.MENU_ITEM_CAMPERS,
                                MenuID = Models.Enums.MainMenuItemID.MAINMENU_ITEM_ID_CAMPERS
                            });
                        }
                    }
                    else
                    {
                        var (imgSource, whiteImgSource) = GetThemedSvgImageSource("camper");
                        menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                        {
                            MenuDescription = ResourceMobile.MENU_ITEM_CAMPERS,
                            MenuID = Models.Enums.MainMenuItemID.MAINMENU_ITEM_ID_CAMPERS
                        });
                    }
                }
            }

            if (!IsInLiteEdition(qualara_edition))
            {
                vehiclesCount = await qualaraDB.CountVehicles(VehicleType.VEHICLE_TYPE_AGRICULTURAL_VEHICLE, region);
                if (vehiclesCount > 0)
                {
                    var (imgSource, whiteImgSource) = GetThemedSvgImageSource("tractor");
                    menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                    {
                        MenuDescription = ResourceMobile.MENU_ITEM_AGRICULTURAL_VEHICLES,
                        MenuID = Models.Enums.MainMenuItemID.MAINMENU_ITEM_ID_AGRICULTURAL_VEHICLES
                    });
                }
            }

            if (!IsInLiteEdition(qualara_edition))
            {
                vehiclesCount = await qualaraDB.CountVehicles(VehicleType.VEHICLE_TYPE_CONSTRUCTION_VEHICLE, region);
                if (vehiclesCount > 0)
                {
                    var (imgSource, whiteImgSource) = GetThemedSvgImageSource("constructionVehicle");
                    menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                    {
                        MenuDescription = ResourceMobile.MENU_ITEM_CONSTRUCTION_VEHICLES,
                        MenuID = Models.Enums.MainMenuItemID.MAINMENU_ITEM_ID_CONSTRUCTION_VEHICLES
                    });
                }
            }

            if (!IsInLiteEdition(qualara_edition))
            {
                vehiclesCount = await qualaraDB.CountVehicles(VehicleType.VEHICLE_TYPE_VESSEL, region);
                if (vehiclesCount > 0)
                {
                    var (imgSource, whiteImgSource) = GetThemedSvgImageSource("vessel");
                    menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                    {
                        MenuDescription = ResourceMobile.MENU_ITEM_VESSELS,
                        MenuID = Models.Enums.MainMenuItemID.MAINMENU_ITEM_ID_VESSELS
                    });
                }
            }

            if (!IsInLiteEdition(qualara_edition))
            {
                vehiclesCount = await qualaraDB.CountVehicles(VehicleType.VEHICLE_TYPE_TRAILER, region);
                if (vehiclesCount > 0)
                {
                    var (imgSource, whiteImgSource) = GetThemedSvgImageSource("trailer");
                    menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                    {
                        MenuDescription = ResourceMobile.MENU_ITEM_TRAILERS,
                        MenuID = Models.Enums.MainMenuItemID.MAINMENU_ITEM_ID_TRAILERS
                    });
                }
            }

            // Energy storage systems are the last count-gated category. None of the remaining
            // entries query the database.
            if (!IsInLiteEdition(qualara_edition))
            {
                vehiclesCount = await qualaraDB.CountVehicles(VehicleType.VEHICLE_TYPE_ENERGY_STORAGE_SYSTEMS, region);
                if (vehiclesCount > 0)
                {
                    var (imgSource, whiteImgSource) = GetThemedSvgImageSource("energyStorageSystems");
                    menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                    {
                        MenuDescription = ResourceMobile.MENU_ITEM_ENERGY_STORAGE_SYSTEM,
                        MenuID = Models.Enums.MainMenuItemID.MAINMENU_ITEM_ID_ENERGY_STORAGE_SYSTEMS
                    });
                }
            }

            // The QUALARA ID and OEM ID entries depend only on their settings and appear for every
            // edition, lite included.
            if (SystemSettings.Instance.CRSIDEnabled)
            {
                var (imgSource, whiteImgSource) = GetThemedSvgImageSource("qualaraID");
                menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                {
                    MenuDescription = ResourceMobile.MENU_ITEM_QUALARA_ID_SELECTION,
                    MenuID = MainMenuItemID.MAINMENU_ITEM_ID_QUALARA_ID_SELECTION
                });
            }

            if (SystemSettings.Instance.OEMIDEnabled)
            {
                var (imgSource, whiteImgSource) = GetThemedSvgImageSource("oemID");
                menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                {
                    MenuDescription = ResourceMobile.MENU_ITEM_OEM_ID_SELECTION,
                    MenuID = MainMenuItemID.MAINMENU_ITEM_ID_OEM_ID_SELECTION
                });
            }

            // Added only when Utils reports that the loaded database is QR-code compatible.
            if (Utils.IsQRCodeCompatibleDatabase())
            {
                var (imgSource, whiteImgSource) = GetThemedSvgImageSource("qr");
                menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                {
                    MenuDescription = ResourceMobile.MENU_ITEM_QRCODE_SELECTION,
                    MenuID = Models.Enums.MainMenuItemID.MAINMENU_ITEM_ID_QR_CODE_SELECTION
                });
            }

            // The favourites entry appears only when at least one favourite is stored.
            if (QUALARAFunctions.QUALARAFavourites.Any())
            {
                var (imgSource, whiteImgSource) = GetThemedSvgImageSource("vehiclelist");
                menuList.Add(new QUALARAMainMenuItem(imgSource, whiteImgSource)
                {
                    MenuDescription = String.Format(ResourceMobile.MENU_ITEM_VEHICLE_FAVOURITES),
                    MenuID = Models.Enums.MainMenuItemID.MAINMENU_ITEM_ID_VEHICLE_FAVOURITES
                });
            }

            // FAQ is added unconditionally and last, so a non-null result always holds at least
            // this one entry.
            var (faqImgSource, faqWhiteImgSource) = GetThemedSvgImageSource("faq");
            menuList.Add(new QUALARAMainMenuItem(faqImgSource, faqWhiteImgSource)
            {
                MenuDescription = ResourceMobile.MENU_ITEM_FAQ,
                MenuID = Models.Enums.MainMenuItemID.MAINMENU_ITEM_ID_FAQ
            });

            return menuList;
        }

        /// <summary>
        /// The four _LITE products count as lite editions. Every other value, including any
        /// unlisted one, counts as a full edition.
        /// </summary>
        private static bool IsInLiteEdition(QUALARAProduct qualara_edition)
        {
            switch (qualara_edition)
            {
                case QUALARAProduct.QUALARA_PRODUCTID_RDW_LITE:
                case QUALARAProduct.QUALARA_PRODUCTID_VIN_LITE:
                case QUALARAProduct.QUALARA_PRODUCTID_STD_LITE:
                case QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS_LITE:
                    return true;
                default:
                    return false;
            }
        }
    }
}
