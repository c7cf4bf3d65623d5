namespace QUALARA.SvgParser
{
    /// <summary>
    /// Layout names used by the frame symbols. In the vertical layout the menu buttons stand in a
    /// column beside the vehicle graph, which is the LANDSCAPE orientation chosen by
    /// CSVGGraphics.Set_Viewport_Scale_Factors (the frames then span graph, white space and menu).
    /// </summary>
    internal static class SVG_Orientation
    {
        internal const SVGOrientation VERTICAL = SVGOrientation.LANDSCAPE;
    }
}
