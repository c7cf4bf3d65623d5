/*
 * Selection levels ordered from MAKE at 0 to GRAPHIC at 8; DEFAULT is -1, so
 * default(SelectionLevel) is SELECTIONLEVEL_MAKE, not SELECTIONLEVEL_DEFAULT.
 */
namespace QUALARA.Fennozo.Globals.Enums
{
    public enum SelectionLevel
    {
        SELECTIONLEVEL_DEFAULT = -1,
        SELECTIONLEVEL_MAKE = 0,
        SELECTIONLEVEL_MODEL,
        SELECTIONLEVEL_MODEL_INFO,
        SELECTIONLEVEL_EXTRA_MODEL_INFO,
        SELECTIONLEVEL_BODY_STYLE,
        SELECTIONLEVEL_BODY_STYLE_INFO,
        SELECTIONLEVEL_ROOFTOP_TYPE,
        SELECTIONLEVEL_MODEL_YEAR,
        SELECTIONLEVEL_GRAPHIC
    }
}
