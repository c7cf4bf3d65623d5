namespace Qualara.NorlaTo.Dal.Repository
{
    /// <summary>
    /// The vehicle information includes which regions the vehicle supports. 
    /// There is a region selector available in the first window of the application to select the databae. 
    /// This region selector automatically filters or includes the correct vehicles. When you select the EU, the Australia, Russia etc fleet, the USA vehicles have to be deselected.
    /// </summary>
    public enum DatabaseRegion
    {
        /// <summary>
        /// Value -1 marks no valid region; real regions start at 1, so the default of 0 is none of
        /// the named members.
        /// </summary>
        DB_REGION_INVALID = -1,
	    DB_REGION_USA = 1,
	    DB_REGION_EU = 2,
	    DB_REGION_PACIFIC = /*AUS*/ 3,
	    DB_REGION_RSA = 4,
	    /// <summary>
	    /// New regions need a new number here and a matching row in the region table.
	    /// </summary>
	    DB_REGION_UK = 5,
    }
}
