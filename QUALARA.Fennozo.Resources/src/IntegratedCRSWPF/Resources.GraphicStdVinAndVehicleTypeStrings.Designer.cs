namespace QUALARA.Fennozo.Resources.IntegratedCRSWPF {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SEAT_POR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SEAT_POR", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SEAT_RUS {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SEAT_RUS", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SEAT_SLV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SEAT_SLV", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SEAT_SWE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SEAT_SWE", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SEAT_UKR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SEAT_UKR", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_CZE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_CZE", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_DAN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_DAN", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_ENU {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_ENU", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_ESP {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_ESP", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_FIN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_FIN", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_FRA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_FRA", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_GER {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_GER", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_HEB {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_HEB", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_HRV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_HRV", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_HUN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_HUN", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_ITA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_ITA", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_NLD {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_NLD", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_NOR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_NOR", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_POL {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_POL", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_POR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_POR", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_RUS {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_RUS", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_SLV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_SLV", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_SWE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_SWE", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_UKR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_SIDE_UKR", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_CZE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_CZE", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_DAN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_DAN", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_ENU {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_ENU", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_ESP {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_ESP", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_FIN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_FIN", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_FRA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_FRA", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_GER {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_GER", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_HEB {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_HEB", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_HRV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_HRV", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_HUN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_HUN", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_ITA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_ITA", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_NLD {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_NLD", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_NOR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_NOR", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_POL {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_POL", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_POR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_POR", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_RUS {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_RUS", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_SLV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_SLV", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_SWE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_SWE", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_UKR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_SHOW_WATER_UKR", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_STD_CZE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_STD_CZE", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_STD_DAN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_STD_DAN", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_STD_ENU {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_STD_ENU", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_STD_ESP {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_STD_ESP", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_STD_FIN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_STD_FIN", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_STD_FRA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_STD_FRA", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_STD_GER {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_STD_GER", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_STD_HEB {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_STD_HEB", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_STD_HRV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_STD_HRV", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_STD_HUN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_STD_HUN", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_STD_ITA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_STD_ITA", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_STD_NLD {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_STD_NLD", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_STD_NOR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_STD_NOR", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_STD_POL {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_STD_POL", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_STD_POR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_STD_POR", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_STD_RUS {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_STD_RUS", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_STD_SLV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_STD_SLV", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_STD_SWE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_STD_SWE", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_STD_UKR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_STD_UKR", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_VIN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_VIN", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_CZE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_CZE", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_DAN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_DAN", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_ENU {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_ENU", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_ESP {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_ESP", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_FIN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_FIN", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_FRA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_FRA", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_GER {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_GER", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_HEB {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_HEB", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_HRV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_HRV", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_HUN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_HUN", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_ITA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_ITA", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_NLD {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_NLD", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_NOR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_NOR", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_POL {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_POL", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_POR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_POR", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_RUS {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_RUS", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_SLV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_SLV", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_SWE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_SWE", resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_UKR {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_VIN_UKR", resourceCulture);
            }
        }
        
        public static string VEHICLE_TYPE_ALL_TERRAIN_VEHICLE {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_ALL_TERRAIN_VEHICLE", resourceCulture);
            }
        }
        
        public static string VEHICLE_TYPE_EXPORT_REGISTRATION {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_EXPORT_REGISTRATION", resourceCulture);
            }
        }
        
        public static string VEHICLE_TYPE_LABEL {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_LABEL", resourceCulture);
            }
        }
        
        public static string VEHICLE_TYPE_MOPED {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_MOPED", resourceCulture);
            }
        }
        
        public static string VEHICLE_TYPE_TRANSFER_PERMIT_NUMBER {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_TRANSFER_PERMIT_NUMBER", resourceCulture);
            }
        }
        
        public static string VEHICLE_TYPE_UNKNOWN {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_UNKNOWN", resourceCulture);
            }
        }
        
        public static string VEHICLE_UNAVAILABLE_IN_CURRENT_LICENSE {
            get {
                return ResourceManager.GetString("VEHICLE_UNAVAILABLE_IN_CURRENT_LICENSE", resourceCulture);
            }
        }
        
        public static string VEHICLELIST_POPUPACTION_CANCEL {
            get {
                return ResourceManager.GetString("VEHICLELIST_POPUPACTION_CANCEL", resourceCulture);
            }
        }
        
        public static string VEHICLELIST_POPUPACTION_CLEAR_LIST {
            get {
                return ResourceManager.GetString("VEHICLELIST_POPUPACTION_CLEAR_LIST", resourceCulture);
            }
        }
        
        public static string VEHICLELIST_POPUPACTION_REMOVE {
            get {
                return ResourceManager.GetString("VEHICLELIST_POPUPACTION_REMOVE", resourceCulture);
            }
        }
        
        public static string VIN {
            get {
                return ResourceManager.GetString("VIN", resourceCulture);
            }
        }
    }
}
