/*
 * Launch view modes numbered AUTO 0, MAXIMIZED 1, FULLSCREEN 2.
 */
namespace QUALARA.Fennozo.Globals.Enums
{
    public enum QUALARALaunchViewMode
    {
        AUTO,
        MAXIMIZED,
        FULLSCREEN
    }
}
