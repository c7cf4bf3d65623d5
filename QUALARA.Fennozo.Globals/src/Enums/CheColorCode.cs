/*
 * Color codes with UNKNOWN at 0, then WHITE 1, GREEN 2, BLUE 3.
 */
namespace QUALARA.Fennozo.Globals.Enums
{
    public enum CheColorCode
    {
        UNKNOWN = 0,
        WHITE,
        GREEN,
        BLUE
    }
}
