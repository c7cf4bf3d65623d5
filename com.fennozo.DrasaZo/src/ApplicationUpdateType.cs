namespace com.fennozo.DrasaZo
{
    /// <summary>
    /// Which app configuration file an update check reads (appConfig.json, appConfigASS.json,
    /// appConfigAGA.json); numbered like the build types, OEM first.
    /// </summary>
    public enum ApplicationUpdateType
    {
        OEM = 0,
        ASS,
        AGA
    }
}
