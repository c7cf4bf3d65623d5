/*
 * Build types numbered from 0 upward, with Unknown last at 3.
 */
namespace QUALARA.Fennozo.Globals.Enums
{
    public enum QUALARABuildType
    {
        QUALARA_BUILDTYPE_OEM = 0,
        QUALARA_BUILDTYPE_ASS,
        QUALARA_BUILDTYPE_AGA,
        Unknown
    }
}
