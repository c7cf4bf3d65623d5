namespace QUALARA.Fennozo.Resources.IntegratedCRSWPF {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        /// <summary>
        ///      Looks up a localized string similar to A.  AllIds: {0}, B.  ApproveIds: {1},  C.  PopulationIds: {2}, D.  AvailablePopulationProperties: {3},  E.  DataSheetSearchSpecificCriteria.AvailableCriteria: {4}, F.  DataSheetSearchSpecificCriteria.AvailableCriteriaValues.Count: {5}                                                         .
        /// </summary>
        public static string LOG_CRSUSERCONTROLSEARCH_ENABLE_SEARCH_BUTTON_DATASHEET_ID {
            get {
                return ResourceManager.GetString("LOG_CRSUSERCONTROLSEARCH_ENABLE_SEARCH_BUTTON_DATASHEET_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Search result update for searchstatus: {0}, userNotificationEnabled: {2}, resultListCount: {1}.
        /// </summary>
        public static string LOG_CRSUSERCONTROLSEARCH_FOR_DATASHEET_ID {
            get {
                return ResourceManager.GetString("LOG_CRSUSERCONTROLSEARCH_FOR_DATASHEET_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to OnCombinationSelectionCHanged: Multiple results. No datasheethighlightsearchterm..
        /// </summary>
        public static string LOG_CRSUSERCONTROLSEARCH_MULTIPLE_RESULS_FOR_DATASHEET_ID {
            get {
                return ResourceManager.GetString("LOG_CRSUSERCONTROLSEARCH_MULTIPLE_RESULS_FOR_DATASHEET_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to OnCombinationSelectionCHanged highlightSearchterm for datasheet search. SearchResultCount: {0}, SelectedDataSheetId: {1}.
        /// </summary>
        public static string LOG_CRSUSERCONTROLSEARCH_SEARCHRESULT_DATASHEET_ID {
            get {
                return ResourceManager.GetString("LOG_CRSUSERCONTROLSEARCH_SEARCHRESULT_DATASHEET_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Hot Update.
        /// </summary>
        public static string LOG_CRSVEHICLE_GENERATEVEHICLETITLE {
            get {
                return ResourceManager.GetString("LOG_CRSVEHICLE_GENERATEVEHICLETITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Setting normal search term to: {0}.
        /// </summary>
        public static string LOG_CRSVS_AUTOMATICALLY_SELECTED_RESULTITEM {
            get {
                return ResourceManager.GetString("LOG_CRSVS_AUTOMATICALLY_SELECTED_RESULTITEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Failed at removing tempdirectory {0}..
        /// </summary>
        public static string LOG_CRSVS_CLEANTEMP_DIRECTORY_FAILED {
            get {
                return ResourceManager.GetString("LOG_CRSVS_CLEANTEMP_DIRECTORY_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Nothing to clean up. TempDataDirectory doesn&apos;t exist: {0}.
        /// </summary>
        public static string LOG_CRSVS_CLEANTMP_DIRECTORY_NOTHING_TO_CLEAN {
            get {
                return ResourceManager.GetString("LOG_CRSVS_CLEANTMP_DIRECTORY_NOTHING_TO_CLEAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Cleaning up, TempDataDirectory cleaned: {0}.
        /// </summary>
        public static string LOG_CRSVS_CLEANUPTEMP_DIRECTORY {
            get {
                return ResourceManager.GetString("LOG_CRSVS_CLEANUPTEMP_DIRECTORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to In QUALARAVehicleService.FilterQUALARADataSheetFiles.Filter, {0},  RegEx.IsMatch(&quot;*&quot; + Cnst.QUALARA_LOGO.ToLower() + &quot;*&quot;, {1}, RegexOptions.IgnoreCase): {2},  RegEx.IsMatch(&quot;-&quot; + Cnst.QUALARA_LOGO.ToLower() + &quot;*&quot;, {3}, RegexOptions.IgnoreCase): {4},  RegEx.IsMatch(&quot;=&quot; + Cnst.QUALARA_LOGO.ToLower() + &quot;*&quot;, {5}, RegexOptions.IgnoreCase): {6},  RegEx.IsMatch(&quot;+&quot; + Cnst.QUALARA_LOGO.ToLower() + &quot;*&quot;, {7}, RegexOptions.IgnoreCase): {8},  RegEx.IsMatch(&quot;%&quot; + Cnst.QUALARA_LOGO.ToLower() + &quot;*&quot;, {9}, RegexOptions.IgnoreCase): {10},  charArray.Length != 0 || splitCollection.GetLength(0) != 0 || splitCollection.GetLength(1) != 4: {11}.
        /// </summary>
        public static string LOG_CRSVS_FILTERCRSDATASHEETFILES_FILTER {
            get {
                return ResourceManager.GetString("LOG_CRSVS_FILTERCRSDATASHEETFILES_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to In QUALARAVehicleService.FilterLogoFiles.Filter FileName.Split(&apos;\\&apos;): {0},  logo.Split(&apos;_&apos;): {1},  whatLogoName: {2}.
        /// </summary>
        public static string LOG_CRSVS_FILTERCRSLOGOFILES_FILTER {
            get {
                return ResourceManager.GetString("LOG_CRSVS_FILTERCRSLOGOFILES_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to In QUALARAVehicleService.IsQUALARAPhotoComponent.Filter splitCollection: {0}, searchTermCollection: {1}, RegEx.IsMatch({2}, @&quot;((p|P)(h|H)(o|O)(t|T)(o|O)|(b|B)(i|I)(l|L)(d|B))|(((c|C|k|K)(o|O|g|G)(m|M)(p|P)(o|O)(n|N)(e|E)(n|N)(t|T)|(k|K)(o|O)(m|M)(p|P)(o|O)(n|N)(e|E)(n|N)(t|T)))(_|  )&quot;, {3}): {4}.
        /// </summary>
        public static string LOG_CRSVS_FILTERCRSPHOTOCOMPONENTS_FILTER {
            get {
                return ResourceManager.GetString("LOG_CRSVS_FILTERCRSPHOTOCOMPONENTS_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to In QUALARAVehicleService.FilterFAQDocuments.Filter: documentCollection.Length &gt; 1: {0},  documentCollection[1].ToLower(): {1},  searchTermCollection.Length &gt; 1: {2},  searchTermCollection[0].ToLower(): {3},  searchTermCollection[1].ToLower(): {4},  documentCollection[1].ToLower().Contains(searchTermCollection[0].ToLower()): {5},  documentCollection[1].ToLower().Contains(searchTermCollection[1].ToLower()): {6},  fileName.Split(&apos;%&apos;): {7}.
        /// </summary>
        public static string LOG_CRSVS_FILTERFAQDOCUMENTS_FILTER {
            get {
                return ResourceManager.GetString("LOG_CRSVS_FILTERFAQDOCUMENTS_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Adding {0}..
        /// </summary>
        public static string LOG_CRSVS_FILTERFILESTOREMOVE_ADD {
            get {
                return ResourceManager.GetString("LOG_CRSVS_FILTERFILESTOREMOVE_ADD", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Filtering to remove {0}..
        /// </summary>
        public static string LOG_CRSVS_FILTERFILESTOREMOVE_FILTER {
            get {
                return ResourceManager.GetString("LOG_CRSVS_FILTERFILESTOREMOVE_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to In QUALARAVehicleService.FilterMPFFiles.Filter, file.Split(&apos;\\&apos;).Last().Split(&apos;+&apos;): {0},  file.Split(&apos;\\&apos;).Last().Split(&apos;+&apos;).Length &gt; 1: {1}, file.Split(&apos;\\&apos;).Last().Split(&apos;+&apos;).Length &gt; 2 {2}.
        /// </summary>
        public static string LOG_CRSVS_FILTERMPFFILES_FILTER {
            get {
                return ResourceManager.GetString("LOG_CRSVS_FILTERMPFFILES_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to In QUALARAVehicleService.FilterCRSPDFDocuments.Filter: {0},  RegEx.IsMatch(&quot;*&quot; + Cnst.QUALARA_LOGO.ToLower() + &quot;*&quot;, {1}, RegexOptions.IgnoreCase) {2},  RegEx.IsMatch(&quot;-&quot; + Cnst.QUALARA_LOGO.ToLower() + &quot;*&quot;, {3}, RegexOptions.IgnoreCase): {4},  RegEx.IsMatch(&quot;+&quot; + Cnst.QUALARA_LOGO.ToLower() + &quot;*&quot;, {5}, RegexOptions.IgnoreCase): {6},  RegEx.IsMatch(&quot;%&quot; + Cnst.QUALARA_LOGO.ToLower() + &quot;*&quot;, {7}, RegexOptions.IgnoreCase): {8}.
        /// </summary>
        public static string LOG_CRSVS_FILTERPDFDOCUMENTS_FILTER {
            get {
                return ResourceManager.GetString("LOG_CRSVS_FILTERPDFDOCUMENTS_FILTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to GetSVGGraphicN called for vehiclefilenr: {0}.
        /// </summary>
        public static string LOG_CRSVS_GETSVGGRAPHIC {
            get {
                return ResourceManager.GetString("LOG_CRSVS_GETSVGGRAPHIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to ADOBE_HTML_FILE_TEMPLATE has been written to: {0}.
        /// </summary>
        public static string LOG_CRSVS_GETSVGGRAPHIC_ADOBE_HTML_TEMPLATE_WRITTEN {
            get {
                return ResourceManager.GetString("LOG_CRSVS_GETSVGGRAPHIC_ADOBE_HTML_TEMPLATE_WRITTEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to CSS_FILE_TEMPLATE has been written to: {0}.
        /// </summary>
        public static string LOG_CRSVS_GETSVGGRAPHIC_CSS_TEMPLATE_WRITTEN {
            get {
                return ResourceManager.GetString("LOG_CRSVS_GETSVGGRAPHIC_CSS_TEMPLATE_WRITTEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Datadirectory does not exist: {0}.
        /// </summary>
        public static string LOG_CRSVS_GETSVGGRAPHIC_DATADIRECTORY_DOESNOT_EXIST {
            get {
                return ResourceManager.GetString("LOG_CRSVS_GETSVGGRAPHIC_DATADIRECTORY_DOESNOT_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Datadirectory exists: {0}.
        /// </summary>
        public static string LOG_CRSVS_GETSVGGRAPHIC_DATADIRECTORY_EXIST {
            get {
                return ResourceManager.GetString("LOG_CRSVS_GETSVGGRAPHIC_DATADIRECTORY_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Generated svg file: {0}.
        /// </summary>
        public static string LOG_CRSVS_GETSVGGRAPHIC_GENERATED_SVG {
            get {
                return ResourceManager.GetString("LOG_CRSVS_GETSVGGRAPHIC_GENERATED_SVG", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Generating SVG File on path: {0}.
        /// </summary>
        public static string LOG_CRSVS_GETSVGGRAPHIC_GENERATING_SVG {
            get {
                return ResourceManager.GetString("LOG_CRSVS_GETSVGGRAPHIC_GENERATING_SVG", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Main file found: {0}.
        /// </summary>
        public static string LOG_CRSVS_GETSVGGRAPHIC_MAIN_FILE_FOUND {
            get {
                return ResourceManager.GetString("LOG_CRSVS_GETSVGGRAPHIC_MAIN_FILE_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Main file NOT found: {0}.
        /// </summary>
        public static string LOG_CRSVS_GETSVGGRAPHIC_MAIN_FILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("LOG_CRSVS_GETSVGGRAPHIC_MAIN_FILE_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to No vehiclefilenr has been specified..
        /// </summary>
        public static string LOG_CRSVS_GETSVGGRAPHIC_NO_VECHILEFILENR_SPECIFIED {
            get {
                return ResourceManager.GetString("LOG_CRSVS_GETSVGGRAPHIC_NO_VECHILEFILENR_SPECIFIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to OUTPUT_FILE_SVG has been written: {0}.
        /// </summary>
        public static string LOG_CRSVS_GETSVGGRAPHIC_OUTPUT_SVG {
            get {
                return ResourceManager.GetString("LOG_CRSVS_GETSVGGRAPHIC_OUTPUT_SVG", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to OUTPUT_FILE_XHTML has been written: {0}.
        /// </summary>
        public static string LOG_CRSVS_GETSVGGRAPHIC_OUTPUT_XHTML {
            get {
                return ResourceManager.GetString("LOG_CRSVS_GETSVGGRAPHIC_OUTPUT_XHTML", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Patch file found: {0}.
        /// </summary>
        public static string LOG_CRSVS_GETSVGGRAPHIC_PATCH_FILE_FOUND {
            get {
                return ResourceManager.GetString("LOG_CRSVS_GETSVGGRAPHIC_PATCH_FILE_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Patch file NOT found {0} check if main file exists..
        /// </summary>
        public static string LOG_CRSVS_GETSVGGRAPHIC_PATCH_NOT_FOUND_CHECK_MAIN {
            get {
                return ResourceManager.GetString("LOG_CRSVS_GETSVGGRAPHIC_PATCH_NOT_FOUND_CHECK_MAIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to TempDatadirectory does not exist: {0}.
        /// </summary>
        public static string LOG_CRSVS_GETSVGGRAPHIC_TEMPDIRECTORY_DOESNOT_EXIST {
            get {
                return ResourceManager.GetString("LOG_CRSVS_GETSVGGRAPHIC_TEMPDIRECTORY_DOESNOT_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to TempDatadirectory exists: {0}.
        /// </summary>
        public static string LOG_CRSVS_GETSVGGRAPHIC_TEMPDIRECTORY_EXIST {
            get {
                return ResourceManager.GetString("LOG_CRSVS_GETSVGGRAPHIC_TEMPDIRECTORY_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Vehicle found: {0}.
        /// </summary>
        public static string LOG_CRSVS_GETSVGGRAPHIC_VEHICLE_FOUND {
            get {
                return ResourceManager.GetString("LOG_CRSVS_GETSVGGRAPHIC_VEHICLE_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Vehicle/Patch file NOT FOUND {0} check if main file exists..
        /// </summary>
        public static string LOG_CRSVS_GETSVGGRAPHIC_VEHICLE_NOT_FOUND_PATCH {
            get {
                return ResourceManager.GetString("LOG_CRSVS_GETSVGGRAPHIC_VEHICLE_NOT_FOUND_PATCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to FuelTypeCodeToFuelTypeString: {0}.
        /// </summary>
        public static string LOG_FUELTYPCODETOFUELTYPESTRING {
            get {
                return ResourceManager.GetString("LOG_FUELTYPCODETOFUELTYPESTRING", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Generating vehicleinfo request for request type &apos;{0}&apos; type: {1} value {2}..
        /// </summary>
        public static string LOG_GENERATE_VEHICLEINFOREQUEST {
            get {
                return ResourceManager.GetString("LOG_GENERATE_VEHICLEINFOREQUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Generating requestsetting for VehicleRegistrationRequest. Make: {0}, ModelGroup: {1}, Model: {2}, ModelType: {3}, TransmissionType: {4}, E100RequestedValue: {5}, Handicap: {6}, VehicleEuroTypeRequestModel: {7}, VehicleFuelTypeRequestModel: {8}, VehicleBodyTypeRequestModel: {9}, VehicleAttributeTypeRequestModel: {10}, VehiclePropulsionType: {11}, VehicleRegistrationType: {12}, VehicleIdType: {13}, VehicleIdNumber: {14}, RegistrationCountryCode: {15}, DataRequestIds: {16}, VehicleVariant: {17}, VehicleVersion: {18}, ConstructionYear: {19}, ConstructionMonth: {20}, HistoricVehicle: {21}, ImportCountry: {22}, RegistrationDate: {23}, RegistrationNumber: {24}, Cylinder: {25}, Weight: {26}, MaximumAssemblyWeight: {27}, Payload: {28}, MaximumRoofLoad: {29}, MaximumNoseWeight: {30}, MaximumTrailerWeight: {31}, B302d: {32}.
        /// </summary>
        public static string LOG_GENERATEREQUESTSETTINGS {
            get {
                return ResourceManager.GetString("LOG_GENERATEREQUESTSETTINGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to GenerateResourcesDocuments called with idnumber: {0}.
        /// </summary>
        public static string LOG_GENERATEURL_STRING {
            get {
                return ResourceManager.GetString("LOG_GENERATEURL_STRING", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to No reads or writes allowed to &quot;{0}&quot; due to missing administrative rights..
        /// </summary>
        public static string LOG_GLOBALFUNCTIONS_ADMIN_RIGHTS {
            get {
                return ResourceManager.GetString("LOG_GLOBALFUNCTIONS_ADMIN_RIGHTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to The file &quot;{0}&quot; has been compromised. The file has it&apos;s initial day count and counting date removed..
        /// </summary>
        public static string LOG_GLOBALFUNCTIONS_COMPROMISED_ACTIVATIONFILE {
            get {
                return ResourceManager.GetString("LOG_GLOBALFUNCTIONS_COMPROMISED_ACTIVATIONFILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to QUALARA has expired.
        /// </summary>
        public static string LOG_GLOBALFUNCTIONS_QUALARA_EXPIRED {
            get {
                return ResourceManager.GetString("LOG_GLOBALFUNCTIONS_QUALARA_EXPIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to The file &quot;{0}&quot; has been compromised.  QUALARA-Reader has been removed..
        /// </summary>
        public static string LOG_GLOBALFUNCTIONS_INVALID_DATABASE {
            get {
                return ResourceManager.GetString("LOG_GLOBALFUNCTIONS_INVALID_DATABASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to QUALARA License activation file succesfully found at {0}.
        /// </summary>
        public static string LOG_GLOBALFUNCTIONS_ISACTIVATED {
            get {
                return ResourceManager.GetString("LOG_GLOBALFUNCTIONS_ISACTIVATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to No reads or writes allowed to &quot;{0}&quot; due to missing administrative rights..
        /// </summary>
        public static string LOG_GLOBALFUNCTIONS_NO_ADMIN_RIGHTS {
            get {
                return ResourceManager.GetString("LOG_GLOBALFUNCTIONS_NO_ADMIN_RIGHTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to The file &quot;{0}&quot; has been compromised.  No system dates may be in the future. QUALARA-Reader has been removed..
        /// </summary>
        public static string LOG_GLOBALFUNCTIONS_SYSTEMDATE_CHANGED {
            get {
                return ResourceManager.GetString("LOG_GLOBALFUNCTIONS_SYSTEMDATE_CHANGED", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to LC_NOT_SUCCESSFULLY_CREATED: {0}, ex.Message: {1}.
        /// </summary>
        public static string LOG_LC_OBJECT_NOT_SUCCESSFULLY_CREATED {
            get {
                return ResourceManager.GetString("LOG_LC_OBJECT_NOT_SUCCESSFULLY_CREATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to LC_OBJECT_SUCCESSFULLY_CREATED.
        /// </summary>
        public static string LOG_LC_OBJECT_SUCCESSFULLY_CREATED {
            get {
                return ResourceManager.GetString("LOG_LC_OBJECT_SUCCESSFULLY_CREATED", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to AmbiguousLicensePlateReplyEntries.AmbiguousLicenseplateReplyEntry[i].LicensePlateInfo.LicensePlateAvailableCountry.CountryCode: {0}, AmbiguousLicensePlateReplyEntries.AmbiguousLicenseplateReplyEntry[i].LicensePlateInfo.NatLicensePlateID: {1}, AmbiguousLicensePlateReplyEntries.AmbiguousLicenseplateReplyEntry[i].LicensePlateInfo.NatLicensePlateID: {2}.
        /// </summary>
        public static string LOG_LPS_LICENSEPLATE_REPLY_DETAILS {
            get {
                return ResourceManager.GetString("LOG_LPS_LICENSEPLATE_REPLY_DETAILS", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to LicensePlateLookupRequest sent. db.GenerateLicenseplateString: {0}, db.GenerateLicenseplateString: {1}, licenseplatecountry: {2}, lookupsettings.LookupLastplate.Number: {3}, lookupsettings.LookupLastplate.Country.CountryCode {4}.
        /// </summary>
        public static string LOG_LPS_LICENSEPLATE_REQUEST_DETAILS {
            get {
                return ResourceManager.GetString("LOG_LPS_LICENSEPLATE_REQUEST_DETAILS", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to No licenseplate(s) for this country and number: check the number and country on the plate again and adapt the query (spelling!).
        /// </summary>
        public static string LOG_LPS_LICENSEPLATEREQUEST_EMPTY_REPLY {
            get {
                return ResourceManager.GetString("LOG_LPS_LICENSEPLATEREQUEST_EMPTY_REPLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to serviceReply.AmbiguousLicenseplateReplyEntries.Length: {0},  serviceReply.AmbiguousLicenseplateReplyEntries[i].ResultID: {1},  serviceReply.AmbiguousLicenseplateReplyEntries[i].LicensePlateInfo.LicensePlateAvailableCountry.CountryCode: {2}, serviceReply.AmbiguousLicenseplateReplyEntries[i].LicensePlateInfo.PlateStyle: {3}, serviceReply.AmbiguousLicenseplateReplyEntries[i].LicensePlateInfo.Software.SoftwareDate {4}.
        /// </summary>
        public static string LOG_LPS_LICENSEPLATEREQUEST_REPLY {
            get {
                return ResourceManager.GetString("LOG_LPS_LICENSEPLATEREQUEST_REPLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to licenseplatelookupservice.performingRequest(performProgram.Use_licenseplatelookup_service, db.GenerateLicenseplateString(1, Resources.LicensePlate_UseOnlyLicenseplateAsInput), licenseplatecountry);.
        /// </summary>
        public static string LOG_LPS_LICENSEPLATEREQUEST_SENT {
            get {
                return ResourceManager.GetString("LOG_LPS_LICENSEPLATEREQUEST_SENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to No QUALARA-Repair results for this licenseplate.
        /// </summary>
        public static string LOG_LPS_NO_QUALARA_RESULTS {
            get {
                return ResourceManager.GetString("LOG_LPS_NO_QUALARA_RESULTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to args contains no elements.
        /// </summary>
        public static string LOG_MANUALSELECTIONPARSERSERVICE_EMPTY_ARGS {
            get {
                return ResourceManager.GetString("LOG_MANUALSELECTIONPARSERSERVICE_EMPTY_ARGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to url equals null or empty.
        /// </summary>
        public static string LOG_MANUALSELECTIONPARSERSERVICE_EMPTY_URL {
            get {
                return ResourceManager.GetString("LOG_MANUALSELECTIONPARSERSERVICE_EMPTY_URL", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to ParseURLToManualSelectOverview called with LOG_MANUALSELECTIONPARSERSERVICE_INVALID_AMOUNT_CRITERIA: {0}, criterioCount: {1}, metadata.MakeModel: {2}, metadata.MakeModel.MakeModelCount: {3}, metadata.MakeModel.MakeModelOrder: {4}, metadata.OEMCode: {5}, metadata.OEMCode.OEMCodeOrder: {6}, metadata.OEMCode.OEMCodeCount: {7}, metadata.TechId: {8}, metadata.TechId.TechIdCount: {9}, metadata.TechId.TechIdOrder: {10}, metadata.Make: {11}, metadata.Make.MakeCount: {12}, metadata.Make.MakeOrder: {13}, metadata.Model: {14}, metadata.Model.ModelCount: {15}, metadata.Model.ModelOrder: {16}.
        /// </summary>
        public static string LOG_MANUALSELECTIONPARSERSERVICE_INVALID_AMOUNT_CRITERIA {
            get {
                return ResourceManager.GetString("LOG_MANUALSELECTIONPARSERSERVICE_INVALID_AMOUNT_CRITERIA", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Parsing correct criteria from url: {0}.
        /// </summary>
        public static string LOG_MANUALSELECTIONPARSERSERVICE_PARSING_URL_WENT_WRONG {
            get {
                return ResourceManager.GetString("LOG_MANUALSELECTIONPARSERSERVICE_PARSING_URL_WENT_WRONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Parsing correct criteria from url.
        /// </summary>
        public static string LOG_MANUALSELECTIONPARSERSERVICE_PARSING_WENT_WRONG {
            get {
                return ResourceManager.GetString("LOG_MANUALSELECTIONPARSERSERVICE_PARSING_WENT_WRONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to ParseVehicleRegistration_Info called for vehicle botid: {0}, reg no 1:{1}, reg no 2:{2}, colour code{3}.
        /// </summary>
        public static string LOG_PARSEVEHICLEREGISTRATION_INFO {
            get {
                return ResourceManager.GetString("LOG_PARSEVEHICLEREGISTRATION_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to ParseVehicleRegistration_Info found nr of results: {0} of requestID: {1}.
        /// </summary>
        public static string LOG_PARSEVEHICLEREGISTRATION_RESULTS {
            get {
                return ResourceManager.GetString("LOG_PARSEVEHICLEREGISTRATION_RESULTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to VehicleRegistrationInfoReplyEntries.VehicleRegistrationInfoReplyEntry[i].VehicleSpecificationInfo.VehicleTechnicalSpecificationInfo.CO2: {0}, VehicleRegistrationInfoReplyEntries.VehicleRegistrationInfoReplyEntry[i].VehicleSpecificationInfo.VehicleTechnicalSpecificationInfo.EngineCode: {1}, VehicleRegistrationInfoReplyEntries.VehicleRegistrationInfoReplyEntry[i].VehicleSpecificationInfo.VehicleTechnicalSpecificationInfo.FuelQualifier: {2} Unknown,  VehicleRegistrationInfoReplyEntries.VehicleRegistrationInfoReplyEntry[i].VehicleSpecificationInfo.VehicleTechnicalSpecificationInfo.FuelQualifier: {3}, ApprovalCN: {4}, CertificateIssueDate: {5}, ChassisNumber: {6}, VehicleRegistrationStatusInfo.RegistrationStatus: {7}, ConstructionMonth: {8}, ConstructionYear: {9}, VehicleRegistrationAttributesFlag: {10}.
        /// </summary>
        public static string LOG_PARSEVEHICLEREGISTRATIONINFOREPLY {
            get {
                return ResourceManager.GetString("LOG_PARSEVEHICLEREGISTRATIONINFOREPLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to VehicleRegistrationQuantity.QuantityOne: {0}, vehicleRegistration.QuantityMany.ApproximatePopulation: {1}, vehicleRegistration.QuantityMany: {2}.
        /// </summary>
        public static string LOG_PARSEVEHICLEREGISTRATIONREGISTRATIONQUANTITY {
            get {
                return ResourceManager.GetString("LOG_PARSEVEHICLEREGISTRATIONREGISTRATIONQUANTITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to  Parse Vehicle Registration request status {0}, reqstatus.RequestStatusError: {1}, reqstatus.AcceptedError: {2}, reqstatus.ClientRejectedError: {3}, reqstatus.ServerRejectedError: {4}, reqstatus.ErrorDetails: {5}  and requestno {6}.
        /// </summary>
        public static string LOG_PARSEVEHICLEREGISTRATIONREQUESTSTATUS {
            get {
                return ResourceManager.GetString("LOG_PARSEVEHICLEREGISTRATIONREQUESTSTATUS", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Default printer: {0}.
        /// </summary>
        public static string LOG_PRINT_HASDEFAULTPRINTER_DEFAULT_PRINTER {
            get {
                return ResourceManager.GetString("LOG_PRINT_HASDEFAULTPRINTER_DEFAULT_PRINTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to No default printer available. Installed printer: {0}.
        /// </summary>
        public static string LOG_PRINT_HASDEFAULTPRINTER_NO_DEFAULT_PRINTER {
            get {
                return ResourceManager.GetString("LOG_PRINT_HASDEFAULTPRINTER_NO_DEFAULT_PRINTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to No Printers found: {0}.
        /// </summary>
        public static string LOG_PRINT_HASDEFAULTPRINTER_NO_PRINTERS_FOUND {
            get {
                return ResourceManager.GetString("LOG_PRINT_HASDEFAULTPRINTER_NO_PRINTERS_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to {0} Printer(s) Found:.
        /// </summary>
        public static string LOG_PRINT_HASDEFAULTPRINTER_PRINTERS_FOUND {
            get {
                return ResourceManager.GetString("LOG_PRINT_HASDEFAULTPRINTER_PRINTERS_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Print graphic. Resource: {0}.
        /// </summary>
        public static string LOG_PRINT_PRINT_GRAPHIC {
            get {
                return ResourceManager.GetString("LOG_PRINT_PRINT_GRAPHIC", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Print graphic finished. Resource: {0}.
        /// </summary>
        public static string LOG_PRINT_PRINT_GRAPHIC_FINISHED {
            get {
                return ResourceManager.GetString("LOG_PRINT_PRINT_GRAPHIC_FINISHED", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Print request {0}.
        /// </summary>
        public static string LOG_PRINT_PRINT_REQUEST {
            get {
                return ResourceManager.GetString("LOG_PRINT_PRINT_REQUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Extra info: .
        /// </summary>
        public static string LOG_REMOVALCODE_EXTRA_INFO {
            get {
                return ResourceManager.GetString("LOG_REMOVALCODE_EXTRA_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to 1. COMPUTER LICENSE FILE.
        /// </summary>
        public static string LOG_REMOVALCODE_FILE_COMPUTER_LICENSE {
            get {
                return ResourceManager.GetString("LOG_REMOVALCODE_FILE_COMPUTER_LICENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to  - for PRODUCT: {0}.
        /// </summary>
        public static string LOG_REMOVALCODE_FILE_PRODUCT {
            get {
                return ResourceManager.GetString("LOG_REMOVALCODE_FILE_PRODUCT", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to This file is prepared to remove the following file:.
        /// </summary>
        public static string LOG_REMOVALCODE_FILE_REMOVED_FOR {
            get {
                return ResourceManager.GetString("LOG_REMOVALCODE_FILE_REMOVED_FOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to  - SUBSCRIPTION CODE: {0}.
        /// </summary>
        public static string LOG_REMOVALCODE_FILE_SUBSCRIPTION {
            get {
                return ResourceManager.GetString("LOG_REMOVALCODE_FILE_SUBSCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to The identification number of the file is: {1}.
        /// </summary>
        public static string LOG_REMOVALCODE_IDENTIFICATIONNUMBER {
            get {
                return ResourceManager.GetString("LOG_REMOVALCODE_IDENTIFICATIONNUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Removal Code: .
        /// </summary>
        public static string LOG_REMOVALCODE_REMOVALCODE {
            get {
                return ResourceManager.GetString("LOG_REMOVALCODE_REMOVALCODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Renewal count for this data sheet year: .
        /// </summary>
        public static string LOG_REMOVALCODE_RENEWALS {
            get {
                return ResourceManager.GetString("LOG_REMOVALCODE_RENEWALS", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to IsLoggedIn, client_gateway.LoggedIn, client_gateway.subscribers.Count {0}.
        /// </summary>
        public static string LOG_SEND_REQUEST_VIA_GATEWAY_LOGGED_IN {
            get {
                return ResourceManager.GetString("LOG_SEND_REQUEST_VIA_GATEWAY_LOGGED_IN", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to IsLoggedIn, client_gateway.LoggedIn {0}, client_gateway.subscribers.Count {1}.
        /// </summary>
        public static string LOG_SEND_REQUEST_VIA_GATEWAY_LOGGED_IN_NO_SUBSCRIBERS {
            get {
                return ResourceManager.GetString("LOG_SEND_REQUEST_VIA_GATEWAY_LOGGED_IN_NO_SUBSCRIBERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Not IsLoggedIn, client_gateway.LoggedIn.
        /// </summary>
        public static string LOG_SEND_REQUEST_VIA_GATEWAY_NOT_LOGGED_IN {
            get {
                return ResourceManager.GetString("LOG_SEND_REQUEST_VIA_GATEWAY_NOT_LOGGED_IN", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to sent VehicleInfoRequest RequestType: {0} RequestValue: {1} Data Requested {2}..
        /// </summary>
        public static string LOG_SENT_VEHICLEINFOREQUEST {
            get {
                return ResourceManager.GetString("LOG_SENT_VEHICLEINFOREQUEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Add to list - UpdateVehicleHandiCaps.Contains({0}).
        /// </summary>
        public static string LOG_VEHICLE_ADD_TOLIST {
            get {
                return ResourceManager.GetString("LOG_VEHICLE_ADD_TOLIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to No VehiclRegReply received. Result of GetParseVehicleReg_Results {0}.
        /// </summary>
        public static string LOG_VEHICLEREGISTRATIONINFO_REPLY {
            get {
                return ResourceManager.GetString("LOG_VEHICLEREGISTRATIONINFO_REPLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Parsing details for {0}, requestID {1}.
        /// </summary>
        public static string LOG_VEHICLEREGISTRATIONINFO_REPLY_DETAILS {
            get {
                return ResourceManager.GetString("LOG_VEHICLEREGISTRATIONINFO_REPLY_DETAILS", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to sent VehicleRegistrationInfoRequest RequestType: {0} RequestValue: {1} Data Requested {2}..
        /// </summary>
        public static string LOG_VEHICLEREGISTRATIONINFO_SENT {
            get {
                return ResourceManager.GetString("LOG_VEHICLEREGISTRATIONINFO_SENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Is Auto renewal due..
        /// </summary>
        public static string LOGGER_ONLINE_AUTO_RENEWAL_CHECK {
            get {
                return ResourceManager.GetString("LOGGER_ONLINE_AUTO_RENEWAL_CHECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Auto-Renewal of licenses failed. Please contact your local QUALARA Support to resolve this issue..
        /// </summary>
        public static string LOGGER_ONLINE_AUTO_RENEWAL_FAILED {
            get {
                return ResourceManager.GetString("LOGGER_ONLINE_AUTO_RENEWAL_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Auto-Renewal of licenses failed. Error was {0}..
        /// </summary>
        public static string LOGGER_ONLINE_AUTO_RENEWAL_FAILED_ERROR {
            get {
                return ResourceManager.GetString("LOGGER_ONLINE_AUTO_RENEWAL_FAILED_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to No info available to check for auto-Renewal..
        /// </summary>
        public static string LOGGER_ONLINE_AUTO_RENEWAL_NO_INFO_AVAILABLE {
            get {
                return ResourceManager.GetString("LOGGER_ONLINE_AUTO_RENEWAL_NO_INFO_AVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Auto-Renewal of licenses failed. Could not retrieve correct renewal information..
        /// </summary>
        public static string LOGGER_ONLINE_AUTO_RENEWAL_SERVICE_FAILED_ERROR {
            get {
                return ResourceManager.GetString("LOGGER_ONLINE_AUTO_RENEWAL_SERVICE_FAILED_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Auto renewal of licenses completed succesfully..
        /// </summary>
        public static string LOGGER_ONLINE_AUTO_RENEWAL_SUCCESSFULLY_RENEWED {
            get {
                return ResourceManager.GetString("LOGGER_ONLINE_AUTO_RENEWAL_SUCCESSFULLY_RENEWED", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Checking data sheet version.
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_INFO {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to DB_VERSION: {0}, VEHICLE_COUNT: {1} DATASHEET_VERSION: {2}.
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_INFO_DB_VERSION {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_INFO_DB_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to DB_VERSION NOT FOUND: {0}. 
        ///Please raise a support request..
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_INFO_DB_VERSION_NOT_FOUND {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_INFO_DB_VERSION_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to &quot;{0}&quot; equals &quot;{1}&quot;.
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_INFO_EQUAL {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_INFO_EQUAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Checking version of client information failed..
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_INFO_FAILED {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_INFO_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Downloading client info failed!.
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_INFO_FILE_FAILED {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_INFO_FILE_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Found Client Info File {0}.
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_INFO_FILE_FOUND {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_INFO_FILE_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Could not find &quot;{0}&quot; - no update check possible.
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_INFO_FILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_INFO_FILE_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Updating Client Info FileV.
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_INFO_FILE_UPDATE {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_INFO_FILE_UPDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Update file failed!.
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_INFO_FILE_UPDATE_FAILED {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_INFO_FILE_UPDATE_FAILED", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Update successfully downloaded.
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_INFO_FILE_UPDATE_SUCCESSFUL {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_INFO_FILE_UPDATE_SUCCESSFUL", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Checking version of client information done..
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_INFO_FINISHED {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_INFO_FINISHED", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Updating client software and/or databases is necessary. Please contact QUALARA Support for a new data sheet version. {0} .
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_INFO_LATEST_UPDATE {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_INFO_LATEST_UPDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Downloading client info file from {0}.
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_INFO_LOAD_INFO_FILE {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_INFO_LOAD_INFO_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to &quot;{0}&quot; does not equal &quot;{1}&quot;.
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_INFO_NOT_EQUAL {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_INFO_NOT_EQUAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Loading data sheet information &apos;{0}&apos;.
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_INFO_RETRIEVE_CURRENT_DB_VERSION {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_INFO_RETRIEVE_CURRENT_DB_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Loading software version information &apos;{0}&apos;.
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_INFO_RETRIEVE_CURRENT_SW_VERSION {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_INFO_RETRIEVE_CURRENT_SW_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Update check is successful. SW version and DataSheet version are up to date..
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_INFO_SUCCESSFUL {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_INFO_SUCCESSFUL", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Software version: {0}, DB_VERSION: {1}.
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_INFO_SW_VERSION {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_INFO_SW_VERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Software version NOT FOUND: {0}. 
        ///Please raise a support request..
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_INFO_SW_VERSION_NOT_FOUND {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_INFO_SW_VERSION_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to No write permission for file.....
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_NO_WRITE_PERMISSION {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_NO_WRITE_PERMISSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Write permission for file available..
        /// </summary>
        public static string LOGGER_UPDATE_CLIENT_WRITE_PERMISSION {
            get {
                return ResourceManager.GetString("LOGGER_UPDATE_CLIENT_WRITE_PERMISSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to GetUpdateVersion, &quot;{0}&quot; QUALARA-Reader version &quot;{1}&quot;.
        /// </summary>
        public static string LOGGER_XMLUPDATELISTREADER_GETUPDATEVERSION {
            get {
                return ResourceManager.GetString("LOGGER_XMLUPDATELISTREADER_GETUPDATEVERSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to No updatelist found..
        /// </summary>
        public static string LOGGER_XMLUPDATELISTREADER_NO_UPDATELIST_FOUND {
            get {
                return ResourceManager.GetString("LOGGER_XMLUPDATELISTREADER_NO_UPDATELIST_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to No version found..
        /// </summary>
        public static string LOGGER_XMLUPDATELISTREADER_NO_VERSION_FOUND {
            get {
                return ResourceManager.GetString("LOGGER_XMLUPDATELISTREADER_NO_VERSION_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Nr of results {0}.
        /// </summary>
        public static string LOGGER_XMLUPDATELISTREADER_NR_OF_RESULTS {
            get {
                return ResourceManager.GetString("LOGGER_XMLUPDATELISTREADER_NR_OF_RESULTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Reading file...
        /// </summary>
        public static string LOGGER_XMLUPDATELISTREADER_READ {
            get {
                return ResourceManager.GetString("LOGGER_XMLUPDATELISTREADER_READ", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Updatelist found..
        /// </summary>
        public static string LOGGER_XMLUPDATELISTREADER_UPDATELIST_FOUND {
            get {
                return ResourceManager.GetString("LOGGER_XMLUPDATELISTREADER_UPDATELIST_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Version found: {0}.
        /// </summary>
        public static string LOGGER_XMLUPDATELISTREADER_VERSION_FOUND {
            get {
                return ResourceManager.GetString("LOGGER_XMLUPDATELISTREADER_VERSION_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to LookUp.
        /// </summary>
        public static string LOOKUP {
            get {
                return ResourceManager.GetString("LOOKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Main menu.
        /// </summary>
        public static string MAINMENU {
            get {
                return ResourceManager.GetString("MAINMENU", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Make.
        /// </summary>
        public static string MAKE {
            get {
                return ResourceManager.GetString("MAKE", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Agricultural Vehicles.
        /// </summary>
        public static string menu_item_agricultural_vehicles {
            get {
                return ResourceManager.GetString("menu_item_agricultural_vehicles", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Buses.
        /// </summary>
        public static string menu_item_buses {
            get {
                return ResourceManager.GetString("menu_item_buses", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Campers.
        /// </summary>
        public static string menu_item_campers {
            get {
                return ResourceManager.GetString("menu_item_campers", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Car and van.
        /// </summary>
        public static string menu_item_cars_vans {
            get {
                return ResourceManager.GetString("menu_item_cars_vans", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Construction Vehicles.
        /// </summary>
        public static string menu_item_construction_vehicles {
            get {
                return ResourceManager.GetString("menu_item_construction_vehicles", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to QUALARA Id Selection.
        /// </summary>
        public static string menu_item_qualara_id_selection {
            get {
                return ResourceManager.GetString("menu_item_qualara_id_selection", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Energy storage systems.
        /// </summary>
        public static string menu_item_energy_storage_systems {
            get {
                return ResourceManager.GetString("menu_item_energy_storage_systems", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to FAQ.
        /// </summary>
        public static string menu_item_faq_vda {
            get {
                return ResourceManager.GetString("menu_item_faq_vda", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Licence Plate Results.
        /// </summary>
        public static string menu_item_license_plate_results {
            get {
                return ResourceManager.GetString("menu_item_license_plate_results", resourceCulture);
            }
        }
        
        /// <summary>
        ///      Looks up a localized string similar to Licence Plate Selection.
        /// </summary>
        public static string menu_item_license_selection {
            get {
                return ResourceManager.GetString("menu_item_license_selection", resourceCulture);
            }
        }
    }
}
