namespace QUALARA.SvgParser
{ internal enum SVG_Slice { MEET = 1, SLICE} }
