namespace QUALARA.SvgParser
{ internal enum SVG_VBox_Y_Align { YMIN = 1, YMID, YMAX} }
