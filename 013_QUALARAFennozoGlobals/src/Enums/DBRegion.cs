namespace QUALARA.Fennozo.Globals.Enums
{
    /// <summary>
    /// Starts at 1, so a default(DBRegion) of 0 is not a named region.
    /// </summary>
    public enum DBRegion
    {   
        NONE = 0,
        DB_REGION_USA = 1,
        DB_REGION_EU,
        DB_REGION_PACIFIC,
        DB_REGION_RSA,
        DB_REGION_UK,
    }
}
