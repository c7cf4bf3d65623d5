/*
 * Mode codes counted from CRSMODE_FULL at 1 to CRSMODE_SVG_APP_RSA at 14; the default value 0
 * names no member.
 */
namespace QUALARA.Fennozo.Globals.Enums
{
    public enum QUALARAMode
    {
        CRSMODE_FULL = 1,
        CRSMODE_LITE,
        CRSMODE_EC,
        CRSMODE_HTML,
        CRSMODE_APP_LT,
        CRSMODE_SVG_APP,
        CRSMODE_ADV_FULL,
        CRSMODE_ADV_LITE,
        CRSMODE_BASIC,
        CRSMODE_ADV_BASIC,
        CRSMODE_SVG_APP_BASIC,
        CRSMODE_RSA,
        CRSMODE_ADV_RSA,
        CRSMODE_SVG_APP_RSA,
    }
}
