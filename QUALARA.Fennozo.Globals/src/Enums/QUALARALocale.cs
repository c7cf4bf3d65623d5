/*
 * Locale codes counting up from LOCALE_NLD at 1 to LOCALE_UKR at 20; the default value 0 names no
 * member.
 */
namespace QUALARA.Fennozo.Globals.Enums
{
    public enum QUALARALocale : int
    {
        LOCALE_NLD = 1,
        LOCALE_ENU,
        LOCALE_GER,
        LOCALE_FRA,
        LOCALE_ESP,
        LOCALE_POR,
        LOCALE_ITA,
        LOCALE_POL,
        LOCALE_CZE,
        LOCALE_SWE,
        LOCALE_DAN,
        LOCALE_NOR,
        LOCALE_FIN,
        LOCALE_HUN,
        LOCALE_HRV,
        LOCALE_HEB,
        LOCALE_SLV,
        LOCALE_RUS,
        LOCALE_ARA,
        LOCALE_UKR
    }
}
