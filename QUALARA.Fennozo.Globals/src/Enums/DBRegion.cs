namespace QUALARA.Fennozo.Globals.Enums
{
    /// <summary>
    /// The regions start at 1; a default(DBRegion) of 0 is NONE.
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
