namespace QUALARA.SvgParser
{ internal enum SVG_VBox_X_Align { XMIN = 1, XMID, XMAX} }
