namespace QUALARA.SvgParser
{ internal enum SVGText_Deco { NO_DECO = 1, UNDERLINE, OVERLINE, LINE_THROUGH, BLINK} }
