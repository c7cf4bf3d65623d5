namespace QUALARA.SvgParser
{
    /// <summary>
    /// Build kinds checked by the style sheet. The web SVG build is the OEM build: like
    /// SVGUtilsApi.Init_Default_Values, which switches OEM builds with a header and no footer to
    /// the old "on" button colour, the style sheet then writes the old "on" text style.
    /// </summary>
    internal static class BuildType
    {
        internal const QUALARABuildType Web_SVG = QUALARABuildType.BT_OEM;
    }
}
