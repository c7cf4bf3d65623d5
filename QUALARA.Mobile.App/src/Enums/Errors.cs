/*
 * Numeric error codes for update-management failures, explicitly numbered from 17001.
 */
namespace QUALARA.Mobile.App.Enums
{
    public enum Errors
    {
        // Update
        UPDATEMANAGEMENTVIEWMODEL_POPULATEDATABASEVERSIONPICKER_GETVERSIONHISTORY_ERROR = 17001,
        /// <summary>
        /// Explicit values keep each code fixed even if members are reordered.
        /// </summary>
        UPDATEMANAGEMENTVIEWMODEL_LOADSORTEDVEHICLEUPDATELIST_DESERIALISE_UPDATELISTXML_ERROR = 17002,
        UPDATEMANAGEMENTVIEWMODEL_LOADSORTEDVEHICLEUPDATELIST_FILTER_AND_SORT_FAILED = 17003,
        UPDATEMANAGEMENTVIEWMODEL_SHOWDATASHEET_DBVEHICLE_IS_NULL = 17004,

    }
}
