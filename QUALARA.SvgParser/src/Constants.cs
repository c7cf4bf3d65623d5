/*
 * Holds the constants of the SVG engine, grouped by use. Numeric groups set error code ranges,
 * style defaults and the millimetre layout of a 297 by 210 sheet. String groups are composite
 * format templates whose {n} holes are filled by string.Format; rules that are formatted whole
 * escape literal braces as {{ and }}. Header, footer and menu templates nest a translation and a
 * scale(1,-1) flip, so frames and text drawn y-down appear upright in the y-up vehicle
 * coordinates.
 */
namespace QUALARA.SvgParser
{
    /// <summary>
    /// Shared values of the graphics engine: error bases, defaults, layout sizes, element ids,
    /// colours and the SVG/XSL-FO text fragments the classes format into their output.
    /// Attribute fragments end with a space so they can be chained; ids that the inline script
    /// looks up (grp-*, sym-TITLEBAR, frame-btn-*, txt-btn-*, *_button, txt-crsheader-1) are the
    /// ones the groups and templates below write.
    /// </summary>
    internal static class Constants
    {
        // ---- general ----
        public const int NO_ERROR = 0;
        /// <summary>
        /// CRLF, the same pair that ends every element template below, so output keeps a single
        /// line-ending style.
        /// </summary>
        public const string VEHICLE_NEWLINE = "\r\n";

        // ---- error bases: each class owns 1000 codes (offsets stay below 100), below the
        //      facade's own 50001..50010 ----
        public const int CSVGUtils_Api_Error_Base = 1000;
        public const int CSVGGraphics_Error_Base = 2000;
        public const int CSVGGroup_Error_Base = 3000;
        public const int CSVGShape_Error_Base = 4000;
        public const int CSVGStyle_Error_Base = 5000;
        public const int CSVGStyleSheet_Error_Base = 6000;
        public const int CSVGHeader_Error_Base = 7000;
        public const int CSVGFooter_Error_Base = 8000;
        public const int CSVGScript_Error_Base = 9000;
        public const int CSVGDefinition_Error_Base = 10000;
        public const int CSVGSymbol_Error_Base = 11000;
        public const int CSVGReference_Error_Base = 12000;
        public const int CSVGImage_Error_Base = 13000;
        public const int CSVGText_Error_Base = 14000;
        public const int CSVGAttText_Error_Base = 15000;
        public const int CSVGAttInfo_Error_Base = 16000;
        public const int CSVGEventSheet_Error_Base = 17000;
        public const int CSVGTransform_Error_Base = 18000;
        public const int CSVGPoint_Error_Base = 19000;
        public const int CSVGLine_Error_Base = 20000;
        public const int CSVGRect_Error_Base = 21000;
        public const int CSVGCircle_Error_Base = 22000;
        public const int CSVGEllipse_Error_Base = 23000;
        public const int CSVGPolyLine_Error_Base = 24000;
        public const int CSVGPolygon_Error_Base = 25000;
        public const int CSVGPath_Error_Base = 26000;
        public const int CSVGPath_Element_Error_Base = 27000;
        public const int CInlineResourceService_Error_Base = 28000;
        /// <summary>
        /// The bases from here on are named after style and transform value types rather than CSVG
        /// classes; a code is base plus offset, e.g. SKEW_X 37000 + 5 = 37005.
        /// </summary>
        public const int ASPECT_RATIO_Error_Base = 29000;
        public const int FILL_Error_Base = 30000;
        public const int STROKE_Error_Base = 31000;
        public const int SVG_FONT_Error_Base = 32000;
        public const int SVG_EVENT_Error_Base = 33000;
        public const int TRANSLATE_Error_Base = 34000;
        public const int ROTATE_Error_Base = 35000;
        public const int SCALE_Error_Base = 36000;
        public const int SKEW_X_Error_Base = 37000;
        /// <summary>
        /// SKEW_Y is the highest base, so its range ends at 38999, below the facade codes.
        /// </summary>
        public const int SKEW_Y_Error_Base = 38000;

        // ---- style defaults (the SVG initial values, so equal values are not written) ----
        public const double DEFAULT_STROKE_WIDTH = 1.0;
        public const double DEFAULT_STROKE_OPACITY = 1.0;
        /// <summary>
        /// Typed uint to match the uint returned by Get_Stroke_Miter_Limit.
        /// </summary>
        public const uint DEFAULT_STROKE_MITER_LIMIT = 4;
        public const double DEFAULT_FILL_OPACITY = 1.0;
        /// <summary>
        /// A width range of 0.1 to 2.0 user units; DEFAULT_STROKE_WIDTH of 1.0 lies inside it.
        /// </summary>
        public const double MIN_STROKE_WIDTH = 0.1;
        public const double MAX_STROKE_WIDTH = 2.0;

        // ---- layout (SVG user units = mm of the A4 landscape vehicle graph) ----
        public const double VEHICLE_GRAPH_WIDTH = 297.0;
        public const double VEHICLE_GRAPH_HEIGHT = 210.0;
        /// <summary>
        /// Text copies of VEHICLE_GRAPH_WIDTH and VEHICLE_GRAPH_HEIGHT for width and height
        /// attributes, so both pairs must be changed together.
        /// </summary>
        public const string IDS_SVG_DEFAULT_VIEWPORT_WIDTH = "297";
        public const string IDS_SVG_DEFAULT_VIEWPORT_HEIGHT = "210";
        /// <summary>
        /// 22.5 equals the height of the full header frame symbols and their clip rectangle; 10.0
        /// equals the compact header and footer clip heights in the templates below.
        /// </summary>
        public const double SVG_QUALARA_HEADER_HEIGHT = 22.5;
        public const double SVG_QUALARA_COMPACT_HEADER_HEIGHT = 10.0;
        public const double SVG_QUALARA_FOOTER_HEIGHT = 10.0;
        public const double SVG_QUALARA_HEADER_LOGO_WIDTH = 40.0;
        public const double SVG_QUALARA_HEADER_LOGO_MARGIN = 5.0;
        public const double SVG_QUALARA_FOOTER_LOGO_WIDTH = 30.0;
        /// <summary>
        /// The 45 against 30 width matches the 45mm and 30mm content widths of the two PDF footer
        /// logo strings.
        /// </summary>
        public const double SVG_QUALARA_FOOTER_LOGO_WIDTH_AGA = 45.0;
        public const double SVG_QUALARA_FOOTER_LOGO_MARGIN = 2.5;
        /// <summary>
        /// These widths and the 15 height equal the rect sizes hard-coded in the two sym-MENUBUTTON
        /// symbols, so a change here must be made there too.
        /// </summary>
        public const double SVG_QUALARA_MENU_BUTTON_WIDTH = 40.0;
        public const double SVG_QUALARA_MENU_BUTTON_WIDE_WIDTH = 70.0;
        public const double SVG_QUALARA_MENU_BUTTON_HEIGHT = 15.0;
        public const double SVG_QUALARA_MENU_BUTTON_MARGIN = 2.0;
        public const double SVG_QUALARA_MENU_BUTTON_TEXT_MARGIN_BOTTOM = 5.5;
        public const double SVG_QUALARA_MENU_BUTTON_WIDE_TEXT_MARGIN_BOTTOM = 5.0;
        /// <summary>
        /// CSymbolLibrary draws each component graphic 16 - 2 × 2 = 12 wide and 0.7 × 15 = 10.5
        /// high, with its label at x 6 and y -(5.25 - 1.2) = -4.05 inside the flipped text.
        /// </summary>
        public const double SVG_QUALARA_COMPONENT_MENU_BUTTON_WIDTH = 16.0;
        public const double SVG_DEFAULT_ATT_TEXT_DX_VALUE = 0.0;
        /// <summary>
        /// Default offsets for attribute text: none along x and 3.5 user units along y.
        /// </summary>
        public const double SVG_DEFAULT_ATT_TEXT_DY_VALUE = 3.5;

        // ---- document ----
        public const string IDS_SVG_XML_VERSION = "<?xml version=\"{0:0.0}\" encoding=\"{1}\" standalone=\"no\"?>\r\n";
        public const string IDS_SVG_DEFAULT_ENCODING = "UTF-8";
        public const string IDS_SVG_DEFAULT_DOCTYPE = "<!DOCTYPE svg PUBLIC \"-//W3C//DTD SVG 1.1//EN\" \"http://www.w3.org/Graphics/SVG/1.1/DTD/svg11.dtd\">\r\n";
        public const string IDS_SVG_DEFAULT_TITLE = "QUALARA";
        public const string IDS_SVG_DEFAULT_DESCR = "QUALARA rescue sheet";
        public const string IDS_SVG_DEFAULT_XML_VERSION = "1.1";
        /// <summary>
        /// The standard SVG and XLink namespace URIs; every xlink:href in the templates below
        /// depends on the xlink prefix being bound.
        /// </summary>
        public const string IDS_SVG_DEFAULT_XML_NAMESPACE = "http://www.w3.org/2000/svg";
        public const string IDS_SVG_DEFAULT_XML_XLINK = "http://www.w3.org/1999/xlink";
        /// <summary>
        /// Opens the root tag without closing it, so the viewport, viewBox, aspect ratio and
        /// namespace fragments can be appended before the tag is closed.
        /// </summary>
        public const string IDS_SVG_OPEN_DOCUMENT = "<svg ";
        public const string IDS_SVG_CLOSE_DOCUMENT = "</svg>\r\n";
        /// <summary>
        /// The template adds no unit or percent sign, so any unit has to be part of the argument.
        /// </summary>
        public const string IDS_SVG_VIEWPORT_SIZE_PERC = "width=\"{0}\" height=\"{1}\" ";
        public const string IDS_SVG_VIEWBOX = "viewBox=\"{0} {1} {2} {3}\" ";
        /// <summary>
        /// {0} and {1} are joined with no space, so an alignment such as xMidYMid can be built from
        /// its x and y halves, while {2} takes the meet or slice keyword.
        /// </summary>
        public const string IDS_SVG_ASPECT_RATIO = "preserveAspectRatio=\"{0}{1} {2}\" ";
        public const string IDS_SVG_WHITE_SPACE = "xml:space=\"{0}\" ";
        /// <summary>
        /// Neither namespace template ends with a space or a closing bracket; the ONLOAD form with
        /// IDS_SVG_ONLOAD_EVENT gives onload="Init(evt)".
        /// </summary>
        public const string IDS_SVG_XML_VERSION_NAMESPACE = "version=\"{0}\" xmlns:xlink=\"{1}\" xmlns=\"{2}\"";
        public const string IDS_SVG_XML_VERSION_NAMESPACE_ONLOAD = "version=\"{0}\" xmlns:xlink=\"{1}\" xmlns=\"{2}\" onload=\"{3}\"";
        public const string IDS_SVG_ONLOAD_EVENT = "Init(evt)";
        // {0} version, {1} background, {2} xlink, {3} namespace, {4} language, {5}..{22} the
        // eighteen captions in the order initSVGvars takes them
        public const string IDS_SVG_XML_VERSION_NAMESPACE_LOC_ONLOAD_INITSVGVARS =
            "version=\"{0}\" style=\"background-color:{1}\" xmlns:xlink=\"{2}\" xmlns=\"{3}\" xml:lang=\"{4}\" " +
            "onload=\"initSVGvars('{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}','{13}','{14}','{15}','{16}','{17}','{18}','{19}','{20}','{21}','{22}')\"";
        /// <summary>
        /// The title and description text is inserted as element content without escaping, so
        /// markup characters must be escaped before formatting.
        /// </summary>
        public const string IDS_SVG_TITLE = "<title>{0}</title>\r\n";
        public const string IDS_SVG_DESCR = "<desc>{0}</desc>\r\n";
        /// <summary>
        /// Links an external script by reference, whereas the START and END pair below wraps script
        /// text in place.
        /// </summary>
        public const string IDS_SVG_SCRIPT = "<script type=\"text/ecmascript\" xlink:href=\"{0}\"/>\r\n";
        /// <summary>
        /// Inside the CDATA section the script may use &lt; and &amp; unescaped, but it must not
        /// contain ]]&gt;, which would end the section early.
        /// </summary>
        public const string IDS_SVG_INLINE_JAVASCRIPT_START = "<script type=\"text/ecmascript\"><![CDATA[\r\n";
        public const string IDS_SVG_INLINE_JAVASCRIPT_END = "]]></script>\r\n";
        public const string IDS_SVG_OBJECT_PREFIX = "parent.";
        /// <summary>
        /// {0} must already be base64 text of an SVG document; the template adds only the scheme
        /// and media type.
        /// </summary>
        public const string IDS_DATA_IMAGE_SVG_XML_BASE64 = "data:image/svg+xml;base64,{0}";

        /// <summary>
        /// Two-letter ISO 639-1 language codes for xml:lang, keyed by three-letter suffixes, e.g.
        /// NLD gives nl and CZE gives cs.
        /// </summary>
        public const string IDS_SVG_XML_LNG_CODE_NLD = "nl";
        public const string IDS_SVG_XML_LNG_CODE_ENU = "en";
        public const string IDS_SVG_XML_LNG_CODE_GER = "de";
        public const string IDS_SVG_XML_LNG_CODE_FRA = "fr";
        public const string IDS_SVG_XML_LNG_CODE_ESP = "es";
        public const string IDS_SVG_XML_LNG_CODE_POR = "pt";
        public const string IDS_SVG_XML_LNG_CODE_ITA = "it";
        public const string IDS_SVG_XML_LNG_CODE_POL = "pl";
        public const string IDS_SVG_XML_LNG_CODE_CZE = "cs";
        public const string IDS_SVG_XML_LNG_CODE_SWE = "sv";
        public const string IDS_SVG_XML_LNG_CODE_DAN = "da";
        public const string IDS_SVG_XML_LNG_CODE_NOR = "no";
        public const string IDS_SVG_XML_LNG_CODE_FIN = "fi";
        public const string IDS_SVG_XML_LNG_CODE_HUN = "hu";
        public const string IDS_SVG_XML_LNG_CODE_HRV = "hr";
        public const string IDS_SVG_XML_LNG_CODE_HEB = "he";
        public const string IDS_SVG_XML_LNG_CODE_SLV = "sl";
        public const string IDS_SVG_XML_LNG_CODE_RUS = "ru";
        public const string IDS_SVG_XML_LNG_CODE_ARA = "ar";
        public const string IDS_SVG_XML_LNG_CODE_UKR = "uk";

        // ---- elements ----
        public const string IDS_SVG_SELECTOR_END = ">\r\n";
        /// <summary>
        /// {0} is the element name, and each trailing space lets the next fragment follow directly:
        /// rect and then id r1 give &lt;rect id="r1" .
        /// </summary>
        public const string IDS_SVG_SHAPE = "<{0} ";
        public const string IDS_SVG_SHAPE_ID = "id=\"{0}\" ";
        public const string IDS_SVG_SHAPE_CLASS = "class=\"{0}\" ";
        public const string IDS_SVG_SHAPE_STYLE = "style=\"{0}\" ";
        public const string IDS_SVG_SHAPE_TRANSFORM = "transform=\"{0}\" ";
        /// <summary>
        /// {0} attribute, {1} function, {2} arguments: onclick, Show and 1 give onclick="Show(1)".
        /// </summary>
        public const string IDS_SVG_SHAPE_EVENTS = "{0}=\"{1}({2})\" ";
        /// <summary>
        /// Calls ExternalNotify('{1}:{2}') first, then the handler {3}({4}), both in the same
        /// attribute; {1} and {2} are joined with a colon.
        /// </summary>
        public const string IDS_SVG_SHAPE_EVENTS_WITH_NOTIFY = "{0}=\"ExternalNotify('{1}:{2}');{3}({4})\" ";
        public const string IDS_SVG_SHAPE_END = "/>\r\n";
        public const string IDS_SVG_GROUP_END = "</g>\r\n";
        public const string IDS_SVG_DEFINITION_END = "</defs>\r\n";
        /// <summary>
        /// Each transform function ends with a space so several can be chained in one transform
        /// attribute, as the skew methods do; rotate takes the angle, then the centre x and y.
        /// </summary>
        public const string IDS_SVG_TRANSLATE = "translate({0},{1}) ";
        public const string IDS_SVG_ROTATE = "rotate({0},{1},{2}) ";
        public const string IDS_SVG_SCALE = "scale({0},{1}) ";
        /// <summary>
        /// Opens only the d attribute; segments from the LINE, ARC and CLOSE templates are
        /// appended, and IDS_SVG_PATH_END closes the quote and the element.
        /// </summary>
        public const string IDS_SVG_PATH_START = "d=\"";
        public const string IDS_SVG_PATH_END = "\"/>\r\n";
        /// <summary>
        /// Same text as IDS_SVG_PATH_END, closing a quoted point list and the element.
        /// </summary>
        public const string IDS_SVG_POLYLINE_END = "\"/>\r\n";
        /// <summary>
        /// {0} is the command letter, written with no space before the first coordinate: L, 10 and
        /// 20 give L10,20 followed by a space.
        /// </summary>
        public const string IDS_SVG_PATH_LINE = "{0}{1},{2} ";
        /// <summary>
        /// {0} command, {1},{2} radii, {3} x-axis rotation, {4},{5} large-arc and sweep flags,
        /// {6},{7} end point: A, 5, 5, 0, 0, 1, 10, 0 gives A5,5 0 0,1 10,0.
        /// </summary>
        public const string IDS_SVG_PATH_ARC = "{0}{1},{2} {3} {4},{5} {6},{7} ";
        public const string IDS_SVG_PATH_CLOSE = "Z ";
        public const string IDS_SVG_POINT = "{0},{1} ";
        /// <summary>
        /// Four corners as a closed path: (1,2), (4,2), (4,6) and (1,6) give M1,2 L4,2 L4,6 L1,6 Z.
        /// </summary>
        public const string IDS_SVG_CONVERTED_RECT_PATH = "M{0},{1} L{2},{3} L{4},{5} L{6},{7} Z";
        public const string IDS_SVG_CONVERTED_LINE_PATH = "M{0},{1} L{2},{3}";
        /// <summary>
        /// A full ellipse drawn as two relative half arcs: a circle of radius 5 at (10,10), started
        /// at (5,10), gives M5,10 a5,5 0 1,0 10,0 a5,5 0 1,0 -10,0 Z.
        /// </summary>
        public const string IDS_SVG_CONVERTED_ELLIPSE_OR_CIRCLE_PATH = "M{0},{1} a{2},{3} 0 1,0 {4},0 a{5},{6} 0 1,0 {7},0 Z";
        /// <summary>
        /// The reference form adds # for an id in the same document; the image form takes the link
        /// as given, such as a data URI built from IDS_DATA_IMAGE_SVG_XML_BASE64.
        /// </summary>
        public const string IDS_SVG_REFERENCE_XLINK = "xlink:href=\"#{0}\" ";
        public const string IDS_SVG_IMAGE_XLINK = "xlink:href=\"{0}\" ";
        public const string IDS_SVG_IMAGE_SIZE = "x=\"{0}\" y=\"{1}\" width=\"{2}\" height=\"{3}\" ";
        public const string IDS_SVG_X_Y_LOCATION = "x=\"{0}\" y=\"{1}\" ";
        public const string IDS_SVG_TEXT_END = "</text>\r\n";
        /// <summary>
        /// {2} becomes element content, so it must already be escaped; x and y place each tspan
        /// absolutely.
        /// </summary>
        public const string IDS_SVG_TSPAN_X_Y_TEXT = "<tspan x=\"{0}\" y=\"{1}\">{2}</tspan>";
        public const string IDS_SVG_TEXT_X_Y_TEXT = "<text class=\"{0}\" x=\"{1}\" y=\"{2}\">{3}</text>\r\n";
        /// <summary>
        /// The C# literal is two characters, a backslash and n, not a line feed.
        /// </summary>
        public const string IDS_SVG_COMPONENT_TEXT_NEW_LINE = "\\n";

        // ---- style properties (CSS declarations inside style="" or a stylesheet rule) ----
        public const string IDS_SVG_STYLE_SHEET_START = "<style type=\"text/css\"><![CDATA[\r\n";
        public const string IDS_SVG_STYLE_SHEET_END = "]]></style>\r\n";
        /// <summary>
        /// Doubled braces are literal in string.Format: layer0 with stroke:black; gives .layer0
        /// {stroke:black;} and a line break.
        /// </summary>
        public const string IDS_SVG_STYLE_SHEET_SELECTOR = ".{0} {{{1}}}\r\n";
        /// <summary>
        /// Each property ends with a semicolon, so declarations join into one style attribute or
        /// rule body without separators.
        /// </summary>
        public const string IDS_SVG_STROKE_COLOR = "stroke:{0};";
        public const string IDS_SVG_STROKE_WIDTH = "stroke-width:{0};";
        public const string IDS_SVG_STROKE_OPACITY = "stroke-opacity:{0};";
        public const string IDS_SVG_STROKE_DASHARRAY = "stroke-dasharray:{0};";
        public const string IDS_SVG_STROKE_LINE_CAP = "stroke-linecap:{0};";
        public const string IDS_SVG_STROKE_LINE_JOIN = "stroke-linejoin:{0};";
        public const string IDS_SVG_STROKE_MITER_LIMIT = "stroke-miterlimit:{0};";
        /// <summary>
        /// Up to three decimals with trailing zeros dropped: 1.5 gives 1.5, 0.12345 gives 0.123 and
        /// 2.0 gives 2; the decimal mark follows the culture passed to string.Format.
        /// </summary>
        public const string IDS_SVG_FLOAT_NUMBER = "{0:0.###}";
        public const string IDS_SVG_FILL_COLOR = "fill:{0};";
        public const string IDS_SVG_FILL_OPACITY = "fill-opacity:{0};";
        public const string IDS_SVG_FILL_RULE = "fill-rule:{0};";
        /// <summary>
        /// Points a fill at a definition by id, e.g. hatch-AIRBAG-OPTIONAL gives
        /// fill:url(#hatch-AIRBAG-OPTIONAL);.
        /// </summary>
        public const string IDS_SVG_FILL_URI_REF = "fill:url(#{0});";
        public const string IDS_SVG_FONT_FAMILY = "font-family:{0};";
        /// <summary>
        /// Appends px to the number, so a size of 4.5 gives font-size:4.5px;.
        /// </summary>
        public const string IDS_SVG_FONT_SIZE = "font-size:{0}px;";
        public const string IDS_SVG_FONT_STRETCH = "font-stretch:{0};";
        public const string IDS_SVG_FONT_STYLE = "font-style:{0};";
        public const string IDS_SVG_FONT_VARIANT = "font-variant:{0};";
        public const string IDS_SVG_FONT_WEIGHT = "font-weight:{0};";
        public const string IDS_SVG_FONT_HOR_ANGLE = "glyph-orientation-horizontal:{0}deg;";
        public const string IDS_SVG_FONT_VERT_ANGLE = "glyph-orientation-vertical:{0}deg;";
        public const string IDS_SVG_FONT_WRITING_MODE = "writing-mode:{0};";
        public const string IDS_SVG_FONT_LETTER_SPACING = "letter-spacing:{0};";
        public const string IDS_SVG_FONT_WORD_SPACING = "word-spacing:{0};";
        public const string IDS_SVG_TEXT_ANCHOR = "text-anchor:{0};";
        public const string IDS_SVG_TEXT_DECORATION = "text-decoration:{0};";
        public const string IDS_SVG_DISPLAY = "display:{0};";
        public const string IDS_SVG_TEXTSTYLE_ARIAL = "Arial";

        // ---- stylesheet class names and the generated rules ({0} stroke width, {1} RTL part) ----
        public const string IDS_SVG_ID_LAYER_AIRBAG = "layerAIRBAG";
        public const string IDS_SVG_ID_LAYER_BELTPRET = "layerBELTPRET";
        public const string IDS_SVG_ID_LAYER_MISC = "layerMISC";
        public const string IDS_SVG_ID_LAYER_RSAMISC = "layerRSAMISC";
        public const string IDS_SVG_ID_LAYER_REINF = "layerREINF";
        public const string IDS_SVG_ID_LAYER_ALTFUELBODY = "layerALTFUELBODY";
        public const string IDS_SVG_ID_LAYER_DANGERZ = "layerDANGERZ";
        public const string IDS_SVG_ID_LAYER_WINDOW = "layerWINDOW";
        public const string IDS_SVG_ID_STYLE_0 = "layer0";
        public const string IDS_SVG_ID_STYLE_ATT = "layerATTRIBUTE";
        public const string IDS_SVG_ID_STYLE_ATT_BORDER = "layerATTRIBUTEBORDER";
        public const string IDS_SVG_ID_STYLE_PICT = "layerPICTURE";
        public const string IDS_SVG_ID_STYLE_LEGEND = "layerLEGEND";
        public const string IDS_SVG_ID_STYLE_INTROVIEW = "layerINTROVIEW";
        public const string IDS_SVG_ID_STYLE_DEACTIVATE = "layerDEACTIVATE";
        public const string IDS_SVG_ID_STYLE_FIRE = "layerFIRE";
        public const string IDS_SVG_ID_STYLE_WATER = "layerWATER";
        public const string IDS_SVG_ID_TEXTSTYLE_ARIAL = "textstyleARIAL";
        public const string IDS_SVG_ID_TEXTSTYLE_ARIAL_6 = "textstyleARIAL6";
        public const string IDS_SVG_ID_TEXTSTYLE_ARIAL_8 = "textstyleARIAL8";
        public const string IDS_SVG_ID_TEXTSTYLE_ARIAL_10 = "textstyleARIAL10";
        /// <summary>
        /// A complete declaration for the {1} slot of the full text rules: with stroke width 0.1,
        /// ARIAL6 then ends font-size:4.5px;direction:rtl;}.
        /// </summary>
        public const string IDS_SVG_ID_TEXTSTYLE_RTL = "direction:rtl;";
        /// <summary>
        /// Whole rules formatted directly rather than through IDS_SVG_STYLE_SHEET_SELECTOR; the
        /// suffixes 6, 5 and 4 go with 4.5, 3.75 and 3 px, each 0.75 of the suffix.
        /// </summary>
        public const string IDS_SVG_ID_TEXTSTYLE_ARIAL_6_FULL = ".textstyleARIAL6 {{stroke:black;fill:black;stroke-width:{0};font-family:Arial;font-size:4.5px;{1}}}\r\n";
        public const string IDS_SVG_ID_TEXTSTYLE_ARIAL_5_FULL = ".textstyleARIAL5 {{stroke:black;fill:black;stroke-width:{0};font-family:Arial;font-size:3.75px;{1}}}\r\n";
        public const string IDS_SVG_ID_TEXTSTYLE_ARIAL_4_FULL = ".textstyleARIAL4 {{stroke:black;fill:black;stroke-width:{0};font-family:Arial;font-size:3px;{1}}}\r\n";
        /// <summary>
        /// The _OLD rule differs only by white instead of black text, and both define
        /// .textstyleButtonOn, so only one of the pair should be written; with both, the later one
        /// wins in CSS.
        /// </summary>
        public const string IDS_SVG_ID_TEXTSTYLE_BUTTON_ON = ".textstyleButtonOn {{stroke:black;fill:black;stroke-width:{0};font-family:Arial;font-size:4px;text-anchor:middle;cursor:pointer;}}\r\n";
        public const string IDS_SVG_ID_TEXTSTYLE_BUTTON_ON_OLD = ".textstyleButtonOn {{stroke:white;fill:white;stroke-width:{0};font-family:Arial;font-size:4px;text-anchor:middle;cursor:pointer;}}\r\n";
        public const string IDS_SVG_ID_TEXTSTYLE_BUTTON_OFF = ".textstyleButtonOff {{stroke:#404040;fill:#404040;stroke-width:{0};font-family:Arial;font-size:4px;text-anchor:middle;cursor:pointer;}}\r\n";
        /// <summary>
        /// The wide button rules match the narrow ones except for a 5px font instead of 4px.
        /// </summary>
        public const string IDS_SVG_ID_TEXTSTYLE_BUTTON_WIDE_ON = ".textstyleButtonOn {{stroke:black;fill:black;stroke-width:{0};font-family:Arial;font-size:5px;text-anchor:middle;cursor:pointer;}}\r\n";
        public const string IDS_SVG_ID_TEXTSTYLE_BUTTON_WIDE_ON_OLD = ".textstyleButtonOn {{stroke:white;fill:white;stroke-width:{0};font-family:Arial;font-size:5px;text-anchor:middle;cursor:pointer;}}\r\n";
        public const string IDS_SVG_ID_TEXTSTYLE_BUTTON_WIDE_OFF = ".textstyleButtonOff {{stroke:#404040;fill:#404040;stroke-width:{0};font-family:Arial;font-size:5px;text-anchor:middle;cursor:pointer;}}\r\n";
        /// <summary>
        /// {0} is a fill colour such as IDS_SVG_BUTTON_ON_COLOR; stroke and width stay fixed at
        /// black and 0.2, the same as the CSymbolLibrary button rectangles.
        /// </summary>
        public const string IDS_SVG_ID_FILLSTYLE_BUTTON_ON = ".fillstyleButtonOn {{fill:{0};stroke:black;stroke-width:0.2;cursor:pointer;}}\r\n";
        public const string IDS_SVG_ID_FILLSTYLE_BUTTON_ON_DZ = ".fillstyleButtonOnDZ {{fill:{0};stroke:black;stroke-width:0.2;cursor:pointer;}}\r\n";
        public const string IDS_SVG_ID_FILLSTYLE_BUTTON_OFF = ".fillstyleButtonOff {{fill:{0};stroke:black;stroke-width:0.2;cursor:pointer;}}\r\n";
        /// <summary>
        /// {0} fill and {1} stroke; fillstyleHeaderGray sets only the fill and is the class of the
        /// _WIN header and footer frames.
        /// </summary>
        public const string IDS_SVG_ID_FILLSTYLE_HEADER_FOOTER = ".fillstyleHeaderFooter {{fill:{0};stroke:{1};stroke-width:0.2;}}\r\n";
        public const string IDS_SVG_ID_FILLSTYLE_HEADER_GRAY = ".fillstyleHeaderGray {{fill:{0};}}\r\n";

        // ---- colours ----
        public const string IDS_SVG_BUTTON_ON_COLOR = "#FFB300";
        public const string IDS_SVG_BUTTON_ON_COLOR_OLD = "#E07000";
        public const string IDS_SVG_BUTTON_ON_DZ_COLOR = "#E2001A";
        public const string IDS_SVG_BUTTON_OFF_COLOR = "#D9D9D9";
        /// <summary>
        /// In each palette the danger-zone title bar colour equals the danger-zone button colour
        /// (#E2001A, #C00000 and #D7282F).
        /// </summary>
        public const string IDS_SVG_TITLEBAR_DZ_COLOR = "#E2001A";
        public const string IDS_SVG_HEADER_FOOTER_COLOR = "#F07D00";
        public const string IDS_SVG_BUTTON_ON_COLOR_ASS = "#8DC63F";
        public const string IDS_SVG_BUTTON_ON_DZ_COLOR_ASS = "#C00000";
        public const string IDS_SVG_BUTTON_OFF_COLOR_ASS = "#DCDCDC";
        public const string IDS_SVG_TITLEBAR_DZ_COLOR_ASS = "#C00000";
        public const string IDS_SVG_HEADER_FOOTER_COLOR_ASS = "#4D4D4D";
        public const string IDS_SVG_BUTTON_ON_COLOR_AGA = "#00A3E0";
        public const string IDS_SVG_BUTTON_ON_DZ_COLOR_AGA = "#D7282F";
        public const string IDS_SVG_BUTTON_OFF_COLOR_AGA = "#E0E0E0";
        public const string IDS_SVG_TITLEBAR_DZ_COLOR_AGA = "#D7282F";
        public const string IDS_SVG_HEADER_FOOTER_COLOR_AGA = "#003A70";
        public const string IDS_SVG_HDR_HYBRID_BORDER_COLOR = "#A00012";
        /// <summary>
        /// These values repeat component colours below: ISO_BLUE equals COMP_COLOR_AIRBAG,
        /// ISO_SEAGREEN REINF, ISO_PURPLE BELTPRET and ISO_GREEN MISC.
        /// </summary>
        public const string IDS_SVG_ISO_SEAGREEN_COLOR = "#2E8B57";
        public const string IDS_SVG_ISO_PURPLE_COLOR = "#7030A0";
        public const string IDS_SVG_ISO_BLUE_COLOR = "#0070C0";
        public const string IDS_SVG_ISO_GREEN_COLOR = "#00B050";
        // the ISO_* keys of SVGColors are these colours written as COLORREF (red in the low byte)
        public const string IDS_SVG_ISO_DEEP_MAGENTA_COLOR = "#CC00CC";
        /// <summary>
        /// In that COLORREF layout, #CE1126 becomes 0x002611CE: red CE in the lowest byte, then
        /// green 11, then blue 26.
        /// </summary>
        public const string IDS_SVG_ISO_FIREMAN_RED_COLOR = "#CE1126";
        public const string IDS_SVG_ISO_GRAY_COLOR = "#7F7F7F";
        public const string IDS_SVG_ISO_DARK_GOLD_COLOR = "#B7781D";
        public const string IDS_SVG_ISO_GREEN2_COLOR = "#00A068";
        /// <summary>
        /// Each component colour has a _BORDER partner; CSymbolLibrary fills its button rectangles
        /// with the base colour only and strokes them black.
        /// </summary>
        public const string IDS_SVG_COMP_COLOR_HYDROGEN = "#F0B000";
        public const string IDS_SVG_COMP_COLOR_HYDROGEN_BORDER = "#B08000";
        public const string IDS_SVG_COMP_COLOR_AIRBAG = "#0070C0";
        public const string IDS_SVG_COMP_COLOR_AIRBAG_BORDER = "#004C86";
        public const string IDS_SVG_COMP_COLOR_BELTPRET = "#7030A0";
        public const string IDS_SVG_COMP_COLOR_BELTPRET_BORDER = "#4B2070";
        public const string IDS_SVG_COMP_COLOR_ELEC = "#FFD700";
        public const string IDS_SVG_COMP_COLOR_ELEC_BORDER = "#B39700";
        public const string IDS_SVG_COMP_COLOR_HVELEC = "#FF8C00";
        public const string IDS_SVG_COMP_COLOR_HVELEC_BORDER = "#B36200";
        public const string IDS_SVG_COMP_COLOR_GLAZING = "#87CEEB";
        public const string IDS_SVG_COMP_COLOR_GLAZING_BORDER = "#4A90B0";
        public const string IDS_SVG_COMP_COLOR_MISC = "#00B050";
        public const string IDS_SVG_COMP_COLOR_MISC_BORDER = "#007A38";
        public const string IDS_SVG_COMP_COLOR_REINF = "#2E8B57";
        public const string IDS_SVG_COMP_COLOR_REINF_BORDER = "#1E5C3A";
        public const string IDS_SVG_COMP_COLOR_AIRCO = "#40E0D0";
        public const string IDS_SVG_COMP_COLOR_AIRCO_BORDER = "#2A9D92";

        // ---- group ids (the script looks these up with getElementById) ----
        public const string IDS_SVG_ID_GRP_0 = "grp-0";
        public const string IDS_SVG_ID_GRP_ATT = "grp-ATTRIBUTE";
        public const string IDS_SVG_ID_GRP_ATT_BORDER = "grp-ATTRIBUTEBORDER";
        /// <summary>
        /// A prefix completed with a kind name: grp-AW- plus FIRE gives grp-AW-FIRE, the same text
        /// as IDS_SVG_ID_GRP_AW_FIRE.
        /// </summary>
        public const string IDS_SVG_ID_GRP_ATT_WND = "grp-AW-";
        public const string IDS_SVG_ID_GRP_ATT_WND_BTN = "grp-AW-btn";
        public const string IDS_SVG_ID_GRP_PICT = "grp-PICTURE";
        public const string IDS_SVG_ID_GRP_LEGEND = "grp-LEGEND";
        public const string IDS_SVG_ID_GRP_ROOF = "grp-ROOF";
        public const string IDS_SVG_ID_GRP_SIDE = "grp-SIDE";
        public const string IDS_SVG_ID_GRP_SEAT = "grp-SEAT";
        public const string IDS_SVG_ID_GRP_WIN = "grp-WIN";
        public const string IDS_SVG_ID_GRP_AIRBAG = "grp-AIRBAG";
        public const string IDS_SVG_ID_GRP_BELTPRET = "grp-BELTPRET";
        public const string IDS_SVG_ID_GRP_REINF = "grp-REINF";
        public const string IDS_SVG_ID_GRP_RSA = "grp-RSA";
        public const string IDS_SVG_ID_GRP_RSA_R = "grp-RSA-R";
        public const string IDS_SVG_ID_GRP_RSA_ELECTRO = "grp-RSA-ELECTRO";
        public const string IDS_SVG_ID_GRP_INTROVIEW = "grp-INTROVIEW";
        public const string IDS_SVG_ID_GRP_DEACTIVATE = "grp-DEACTIVATE";
        public const string IDS_SVG_ID_GRP_FIRE = "grp-FIRE";
        public const string IDS_SVG_ID_GRP_WATER = "grp-WATER";
        public const string IDS_SVG_ID_GRP_RECOVERY = "grp-RECOVERY";
        public const string IDS_SVG_ID_GRP_AW_INTROVIEW = "grp-AW-INTROVIEW";
        public const string IDS_SVG_ID_GRP_AW_DEACTIVATE = "grp-AW-DEACTIVATE";
        /// <summary>
        /// Adds -R to the deactivate window id, the same suffix grp-RSA-R uses.
        /// </summary>
        public const string IDS_SVG_ID_GRP_AW_DEACTIVATE_RHD = "grp-AW-DEACTIVATE-R";
        public const string IDS_SVG_ID_GRP_AW_FIRE = "grp-AW-FIRE";
        public const string IDS_SVG_ID_GRP_AW_WATER = "grp-AW-WATER";
        public const string IDS_SVG_ID_GRP_AW_RECOVERY = "grp-AW-RECOVERY";
        public const string IDS_SVG_ID_GRP_AW_AIRBAG = "grp-AW-AIRBAG";
        public const string IDS_SVG_ID_GRP_AW_AIRCO = "grp-AW-AIRCO";
        public const string IDS_SVG_ID_GRP_AW_ALTFUEL = "grp-AW-ALTFUEL";
        public const string IDS_SVG_ID_GRP_AW_BELTPRET = "grp-AW-BELTPRET";
        public const string IDS_SVG_ID_GRP_AW_ELECTRO = "grp-AW-ELECTRO";
        public const string IDS_SVG_ID_GRP_AW_HVELECTRO = "grp-AW-HVELECTRO";
        public const string IDS_SVG_ID_GRP_AW_HYDROGEN = "grp-AW-HYDROGEN";
        public const string IDS_SVG_ID_GRP_AW_MISC = "grp-AW-MISC";
        public const string IDS_SVG_ID_GRP_AW_REINF = "grp-AW-REINF";
        public const string IDS_SVG_ID_GRP_AW_RSA = "grp-AW-RSA";
        /// <summary>
        /// The id text is grp-AW-WIN, matching grp-WIN rather than the WINDOW in the constant's
        /// name or in layerWINDOW.
        /// </summary>
        public const string IDS_SVG_ID_GRP_AW_WINDOW = "grp-AW-WIN";
        public const string IDS_QUALARA_GRP_CHASSIS_BODY_ID = "grp-CHASSISBODY";
        public const string IDS_QUALARA_GRP_CHASSIS_R_BODY_ID = "grp-CHASSIS-R-BODY";
        public const string IDS_QUALARA_GRP_SEAT_SEAT_ID = "grp-SEATSEAT";
        public const string IDS_QUALARA_GRP_WIN_ROOF_ID = "grp-WINROOF";
        public const string IDS_QUALARA_GRP_WIN_SIDE_ID = "grp-WINSIDE";
        public const string IDS_QUALARA_GRP_WIN_SIDE_ROOF_ID = "grp-WINSIDEROOF";
        /// <summary>
        /// Has no grp- prefix; it is the same text that follows layer in IDS_SVG_ID_LAYER_DANGERZ.
        /// </summary>
        public const string IDS_QUALARA_DANGERZ_ID = "DANGERZ";
        /// <summary>
        /// Begins with grp-AW-, so a prefix test on IDS_SVG_ID_GRP_ATT_WND also matches this title
        /// id.
        /// </summary>
        public const string IDS_ATT_WND_TITLE_SEARCH_STR = "grp-AW-titel";
        // searched anywhere in a group name
        public const string IDS_SVG_SEARCH_INTROVIEW = "INTROVIEW";
        /// <summary>
        /// One search string can match several ids above: DEACTIVATE is inside grp-DEACTIVATE,
        /// grp-AW-DEACTIVATE and grp-AW-DEACTIVATE-R, and FIRE inside grp-FIRE and grp-AW-FIRE.
        /// </summary>
        public const string IDS_SVG_SEARCH_DEACTIVATE = "DEACTIVATE";
        public const string IDS_SVG_SEARCH_FIRE = "FIRE";
        public const string IDS_SVG_SEARCH_WATER = "WATER";
        public const string IDS_SVG_SEARCH_RECOVERY = "RECOVERY";

        // ---- symbol ids: layout symbols are whole ids ("sym-..."); component symbols are the
        //      part searched for inside an id (so BATTERY is also found in HVBATTERYPACK, which
        //      the callers exclude first) ----
        public const string IDS_SVG_ID_SYM_LEGEND = "sym-LEGEND";
        public const string IDS_SVG_ID_SYM_TITLE_BAR = "sym-TITLEBAR";
        public const string IDS_SVG_ID_SYM_BORDERS = "sym-BORDERS";
        public const string IDS_SVG_ID_SYM_ATT_BTN_CLOSE = "sym-BUTTON-CLOSE";
        public const string IDS_SVG_ID_SYM_SWITCHABLE = "sym-SWITCHABLE";
        public const string IDS_SVG_ID_SYM_FUELTANK1BODY = "sym-FUELTANK1BODY";
        public const string IDS_SVG_ID_SYM_WIN_FRONT = "sym-WINFRONT";
        public const string IDS_SVG_ID_SYM_WIN_REAR = "sym-WINREAR";
        public const string IDS_SVG_ID_SYM_WIN_SIDE = "sym-WINSIDE";
        public const string IDS_SVG_ID_SYM_WIN_SIDE_FRONT = "sym-WINSIDEFRONT";
        public const string IDS_SVG_ID_SYM_WIN_SIDE_REAR = "sym-WINSIDEREAR";
        public const string IDS_SVG_ID_SYM_WIN_SIDE_ROOF = "sym-WINSIDEROOF";
        public const string IDS_SVG_ID_SYM_WIN_ROOF_ROOF = "sym-WINROOFROOF";
        /// <summary>
        /// More values here contain others: BATTERYPACK and BATTERY are inside HVBATTERYPACK and
        /// LVBATTERYPACK, GASTANK inside each GASTANK variant, and EMERGENCYVALVE inside each of
        /// its variants, so a contains-test must try the longer ids first.
        /// </summary>
        public const string IDS_SVG_ID_SYM_ADBLUETANK = "ADBLUETANK";
        public const string IDS_SVG_ID_SYM_AIRBAG = "AIRBAG";
        public const string IDS_SVG_ID_SYM_BATTERY = "BATTERY";
        public const string IDS_SVG_ID_SYM_BATTERYPACK = "BATTERYPACK";
        public const string IDS_SVG_ID_SYM_BELT_PRET = "BELTPRET";
        public const string IDS_SVG_ID_SYM_CABLECUT = "CABLECUT";
        public const string IDS_SVG_ID_SYM_CHARGEPLUG = "CHARGEPLUG";
        public const string IDS_SVG_ID_SYM_ELECTROCABLE = "ELECTROCABLE";
        public const string IDS_SVG_ID_SYM_ELECTROMOTOR = "ELECTROMOTOR";
        public const string IDS_SVG_ID_SYM_EMERGENCYVALVE = "EMERGENCYVALVE";
        public const string IDS_SVG_ID_SYM_EMERGENCYVALVECNG = "EMERGENCYVALVECNG";
        public const string IDS_SVG_ID_SYM_EMERGENCYVALVEDME = "EMERGENCYVALVEDME";
        public const string IDS_SVG_ID_SYM_EMERGENCYVALVEH2 = "EMERGENCYVALVEH2";
        public const string IDS_SVG_ID_SYM_EMERGENCYVALVELNG = "EMERGENCYVALVELNG";
        public const string IDS_SVG_ID_SYM_EMERGENCYVALVELPG = "EMERGENCYVALVELPG";
        public const string IDS_SVG_ID_SYM_FUELTANK = "FUELTANK";
        public const string IDS_SVG_ID_SYM_FUSEBOX = "FUSEBOX";
        public const string IDS_SVG_ID_SYM_GASGENERATOR = "GASGENERATOR";
        public const string IDS_SVG_ID_SYM_GASLINE = "GASLINE";
        public const string IDS_SVG_ID_SYM_GASLINECNG = "GASLINECNG";
        public const string IDS_SVG_ID_SYM_GASLINELNG = "GASLINELNG";
        public const string IDS_SVG_ID_SYM_GASSTRUTBUMPER = "GASSTRUTBUMPER";
        public const string IDS_SVG_ID_SYM_GASTANK = "GASTANK";
        public const string IDS_SVG_ID_SYM_GASTANKCNG = "GASTANKCNG";
        public const string IDS_SVG_ID_SYM_GASTANKDME = "GASTANKDME";
        public const string IDS_SVG_ID_SYM_GASTANKH2 = "GASTANKH2";
        public const string IDS_SVG_ID_SYM_GASTANKLNG = "GASTANKLNG";
        public const string IDS_SVG_ID_SYM_GASTANKLPG = "GASTANKLPG";
        public const string IDS_SVG_ID_SYM_GLASSEXIT = "GLASSEXIT";
        public const string IDS_SVG_ID_SYM_HVBATTERYPACK = "HVBATTERYPACK";
        public const string IDS_SVG_ID_SYM_HVELECTROCABLE = "HVELECTROCABLE";
        public const string IDS_SVG_ID_SYM_HVELECTROCOMPONENT = "HVELECTROCOMPONENT";
        public const string IDS_SVG_ID_SYM_HVELECTROSWITCH = "HVELECTROSWITCH";
        public const string IDS_SVG_ID_SYM_HVEMERGENCYSWITCH = "HVEMERGENCYSWITCH";
        public const string IDS_SVG_ID_SYM_HVFIREOPENING = "HVFIREOPENING";
        public const string IDS_SVG_ID_SYM_HYDROGENLINE = "HYDROGENLINE";
        public const string IDS_SVG_ID_SYM_IGNITIONKEY = "IGNITIONKEY";
        public const string IDS_SVG_ID_SYM_INDUCTION = "INDUCTION";
        public const string IDS_SVG_ID_SYM_ISOPEDESTRIAN = "ISOPEDESTRIAN";
        public const string IDS_SVG_ID_SYM_JUMPSTART = "JUMPSTART";
        public const string IDS_SVG_ID_SYM_LVBATTERYPACK = "LVBATTERYPACK";
        public const string IDS_SVG_ID_SYM_LVELECTROCABLE = "LVELECTROCABLE";
        public const string IDS_SVG_ID_SYM_LVELECTROCOMPONENT = "LVELECTROCOMPONENT";
        public const string IDS_SVG_ID_SYM_LVELECTROSWITCH = "LVELECTROSWITCH";
        public const string IDS_SVG_ID_SYM_LVEMERGENCYSWITCH = "LVEMERGENCYSWITCH";
        public const string IDS_SVG_ID_SYM_MAGNESIUM = "MAGNESIUM";
        public const string IDS_SVG_ID_SYM_MANUALFIRESUPPRESSION = "MANUALFIRESUPPRESSION";
        public const string IDS_SVG_ID_SYM_MHBATTERY = "MHBATTERY";
        public const string IDS_SVG_ID_SYM_NITROGEN = "NITROGEN";
        public const string IDS_SVG_ID_SYM_OILTANK = "OILTANK";
        public const string IDS_SVG_ID_SYM_OVERPRESSURECNG = "OVERPRESSURECNG";
        public const string IDS_SVG_ID_SYM_OVERPRESSUREDME = "OVERPRESSUREDME";
        public const string IDS_SVG_ID_SYM_OVERPRESSUREH2 = "OVERPRESSUREH2";
        public const string IDS_SVG_ID_SYM_OVERPRESSURELNG = "OVERPRESSURELNG";
        public const string IDS_SVG_ID_SYM_OVERPRESSURELPG = "OVERPRESSURELPG";
        public const string IDS_SVG_ID_SYM_PANTOGRAPH = "PANTOGRAPH";
        public const string IDS_SVG_ID_SYM_PEDESTRIAN = "PEDESTRIAN";
        public const string IDS_SVG_ID_SYM_ROLLBAR = "ROLLBAR";
        public const string IDS_SVG_ID_SYM_SENSOR = "SENSOR";
        public const string IDS_SVG_ID_SYM_SMARTKEY = "SMARTKEY";
        public const string IDS_SVG_ID_SYM_SOLARPANEL = "SOLARPANEL";
        public const string IDS_SVG_ID_SYM_SRS = "SRS";
        public const string IDS_SVG_ID_SYM_STANDBYPU = "STANDBYPU";
        public const string IDS_SVG_ID_SYM_STEERINGCOLUMN = "STEERINGCOLUMN";
        public const string IDS_SVG_ID_SYM_TRUCKBAT = "TRUCKBAT";
        public const string IDS_SVG_ID_SYM_TRUCKELECTROSWITCH = "TRUCKELECTROSWITCH";
        public const string IDS_SVG_ID_SYM_TRUCKIGNITIONKEY = "TRUCKIGNITIONKEY";
        /// <summary>
        /// The value is TRUCKSTECOLUMN, so it does not contain STEERINGCOLUMN, and a search for
        /// either finds only its own id.
        /// </summary>
        public const string IDS_SVG_ID_SYM_TRUCKSTEERINGCOLUMN = "TRUCKSTECOLUMN";
        public const string IDS_SVG_ID_SYM_UNLOCKGRILL = "UNLOCKGRILL";
        public const string IDS_SVG_ID_SYM_UNLOCKHOOD = "UNLOCKHOOD";
        public const string IDS_SVG_ID_SYM_UNLOCKTRUNK = "UNLOCKTRUNK";
        public const string IDS_SVG_ID_SYM_VENTLINE = "VENTLINE";
        public const string IDS_SVG_ID_SYM_VENTLINECNG = "VENTLINECNG";
        public const string IDS_SVG_ID_SYM_VENTLINELNG = "VENTLINELNG";
        public const string IDS_SVG_ID_SYM_XENON = "XENON";

        // ---- hatch patterns (EC edition) ----
        public const string IDS_SVG_DEF_HATCH_PATTERN = "<path d=\"M0,2 L2,0 M-0.5,0.5 L0.5,-0.5 M1.5,2.5 L2.5,1.5\" style=\"stroke:black;stroke-width:0.25;\"/>";
        /// <summary>
        /// {0} takes the hatch path; userSpaceOnUse gives the tile an absolute size of 2 units
        /// rather than one relative to the shape it fills; the four patterns differ only in id.
        /// </summary>
        public const string IDS_SVG_DEF_HATCH_AIRBAG_OPTIONAL = "<pattern id=\"hatch-AIRBAG-OPTIONAL\" patternUnits=\"userSpaceOnUse\" width=\"2\" height=\"2\">{0}</pattern>\r\n";
        public const string IDS_SVG_DEF_HATCH_ELECTRO_OPTIONAL = "<pattern id=\"hatch-ELECTRO-OPTIONAL\" patternUnits=\"userSpaceOnUse\" width=\"2\" height=\"2\">{0}</pattern>\r\n";
        public const string IDS_SVG_DEF_HATCH_BELTPRET_OPTIONAL = "<pattern id=\"hatch-BELTPRET-OPTIONAL\" patternUnits=\"userSpaceOnUse\" width=\"2\" height=\"2\">{0}</pattern>\r\n";
        public const string IDS_SVG_DEF_HATCH_MISC_OPTIONAL = "<pattern id=\"hatch-MISC-OPTIONAL\" patternUnits=\"userSpaceOnUse\" width=\"2\" height=\"2\">{0}</pattern>\r\n";

        // ---- frames and menu button symbols (in defs; frames are drawn y-down from their top
        //      edge, the templates below un-flip the y-up vehicle coordinates for them) ----
        public const string IDS_SVG_XML_CRSHEADER_FRAME_SYMBOL = "<g id=\"sym-HEADERFRAME\"><path d=\"M0,0 L{0},0 Q{1},0 {2},2.5 L{2},20 Q{2},22.5 {3},22.5 L0,22.5 Z\"/></g>\r\n";
        /// <summary>
        /// {0} is the top-right x and {1} the bottom-right x, which may differ to slant the right
        /// edge; the left edge sits at -0.5, the same x as every clip rectangle.
        /// </summary>
        public const string IDS_SVG_XML_CRSFULLHEADER_FRAME_SYMBOL = "<g id=\"sym-FULLHEADERFRAME\"><path d=\"M-0.5,0 L{0},0 L{1},22.5 L-0.5,22.5 Z\"/></g>\r\n";
        public const string IDS_SVG_XML_CRSCOMPACTHEADER_FRAME_SYMBOL = "<g id=\"sym-COMPACTHEADERFRAME\"><path d=\"M-0.5,0 L{0},0 L{1},{2} L-0.5,{3} Z\"/></g>\r\n";
        /// <summary>
        /// Same shape as the compact header frame: {0},{1} the right-hand x values and {2},{3} the
        /// bottom y values at right and left.
        /// </summary>
        public const string IDS_SVG_XML_CRSFOOTER_FRAME_SYMBOL = "<g id=\"sym-FOOTERFRAME\"><path d=\"M-0.5,0 L{0},0 L{1},{2} L-0.5,{3} Z\"/></g>\r\n";
        /// <summary>
        /// Both variants define the id sym-MENUBUTTON, so only one may be placed in a document;
        /// their sizes equal the MENU_BUTTON width and height constants.
        /// </summary>
        public const string IDS_SVG_XML_CRSMENU_BUTTON_SYMBOL = "<g id=\"sym-MENUBUTTON\"><rect x=\"0\" y=\"0\" width=\"40\" height=\"15\" rx=\"2\" ry=\"2\"/></g>\r\n";
        public const string IDS_SVG_XML_CRSMENU_BUTTON_SYMBOL_WIDE = "<g id=\"sym-MENUBUTTON\"><rect x=\"0\" y=\"0\" width=\"70\" height=\"15\" rx=\"2\" ry=\"2\"/></g>\r\n";

        // ---- header: {0},{1} header shift, {2} group x, then per template ----
        // compact: {3} text x, {4} logo x, {5} file info (tspans), {6} clip width
        public const string IDS_SVG_XML_COMPACT_CRSHEADER =
            "<g id=\"grp-QUALARAHEADER\" transform=\"translate({0},{1})\">\r\n" +
            "<g transform=\"translate({2},220) scale(1,-1)\">\r\n" +
            "<clipPath id=\"clip-crsheader\"><rect x=\"-0.5\" y=\"0\" width=\"{6}\" height=\"10\"/></clipPath>\r\n" +
            "<use xlink:href=\"#sym-COMPACTHEADERFRAME\" class=\"fillstyleHeaderFooter\"/>\r\n" +
            "<g clip-path=\"url(#clip-crsheader)\">\r\n" +
            "<text x=\"{4}\" y=\"6.5\" style=\"font-family:Arial;font-size:4.5px;font-weight:bold;fill:white;\">QUALARA</text>\r\n" +
            "<text id=\"txt-crsheader-2\" x=\"{3}\" dx=\"35\" y=\"6.5\" style=\"font-family:Arial;font-size:3.5px;fill:white;\">{5}</text>\r\n" +
            "</g>\r\n</g>\r\n</g>\r\n";
        // full: {3} title x, {4} logo x, {5} title, {6} text x, {7} logo y, {8} file info, {9} clip width
        public const string IDS_SVG_XML_FULL_CRSHEADER =
            "<g id=\"grp-QUALARAHEADER\" transform=\"translate({0},{1})\">\r\n" +
            "<g transform=\"translate({2},232.5) scale(1,-1)\">\r\n" +
            "<clipPath id=\"clip-crsheader\"><rect x=\"-0.5\" y=\"0\" width=\"{9}\" height=\"22.5\"/></clipPath>\r\n" +
            "<use xlink:href=\"#sym-FULLHEADERFRAME\" class=\"fillstyleHeaderFooter\"/>\r\n" +
            "<g clip-path=\"url(#clip-crsheader)\">\r\n" +
            "<text x=\"{4}\" y=\"{7}\" dy=\"5\" style=\"font-family:Arial;font-size:5px;font-weight:bold;fill:white;\">QUALARA</text>\r\n" +
            "<text id=\"txt-crsheader-1\" x=\"{3}\" dx=\"5\" y=\"13\" style=\"font-family:Arial;font-size:6px;font-weight:bold;fill:white;\">{5}</text>\r\n" +
            "<text id=\"txt-crsheader-2\" x=\"{6}\" dx=\"5\" y=\"19.5\" style=\"font-family:Arial;font-size:3.5px;fill:white;\">{8}</text>\r\n" +
            "</g>\r\n</g>\r\n</g>\r\n";
        /// <summary>
        /// Same placeholders as IDS_SVG_XML_FULL_CRSHEADER; translate to 232.5 = 210 + 22.5
        /// followed by scale(1,-1) maps frame y 0 to 232.5 and 22.5 to 210, so the frame covers y
        /// 210 to 232.5 of the outer group. Only the gray frame class and black text differ.
        /// </summary>
        public const string IDS_SVG_XML_FULL_CRSHEADER_WIN =
            "<g id=\"grp-QUALARAHEADER\" transform=\"translate({0},{1})\">\r\n" +
            "<g transform=\"translate({2},232.5) scale(1,-1)\">\r\n" +
            "<clipPath id=\"clip-crsheader\"><rect x=\"-0.5\" y=\"0\" width=\"{9}\" height=\"22.5\"/></clipPath>\r\n" +
            "<use xlink:href=\"#sym-FULLHEADERFRAME\" class=\"fillstyleHeaderGray\"/>\r\n" +
            "<g clip-path=\"url(#clip-crsheader)\">\r\n" +
            "<text x=\"{4}\" y=\"{7}\" dy=\"5\" style=\"font-family:Arial;font-size:5px;font-weight:bold;fill:black;\">QUALARA</text>\r\n" +
            "<text id=\"txt-crsheader-1\" x=\"{3}\" dx=\"5\" y=\"13\" style=\"font-family:Arial;font-size:6px;font-weight:bold;fill:black;\">{5}</text>\r\n" +
            "<text id=\"txt-crsheader-2\" x=\"{6}\" dx=\"5\" y=\"19.5\" style=\"font-family:Arial;font-size:3.5px;fill:black;\">{8}</text>\r\n" +
            "</g>\r\n</g>\r\n</g>\r\n";
        /// <summary>
        /// Keeps the gray frame of the _WIN variant but writes white text, as the plain full header
        /// does.
        /// </summary>
        public const string IDS_SVG_XML_FULL_CRSHEADER_WIN_DARK =
            "<g id=\"grp-QUALARAHEADER\" transform=\"translate({0},{1})\">\r\n" +
            "<g transform=\"translate({2},232.5) scale(1,-1)\">\r\n" +
            "<clipPath id=\"clip-crsheader\"><rect x=\"-0.5\" y=\"0\" width=\"{9}\" height=\"22.5\"/></clipPath>\r\n" +
            "<use xlink:href=\"#sym-FULLHEADERFRAME\" class=\"fillstyleHeaderGray\"/>\r\n" +
            "<g clip-path=\"url(#clip-crsheader)\">\r\n" +
            "<text x=\"{4}\" y=\"{7}\" dy=\"5\" style=\"font-family:Arial;font-size:5px;font-weight:bold;fill:white;\">QUALARA</text>\r\n" +
            "<text id=\"txt-crsheader-1\" x=\"{3}\" dx=\"5\" y=\"13\" style=\"font-family:Arial;font-size:6px;font-weight:bold;fill:white;\">{5}</text>\r\n" +
            "<text id=\"txt-crsheader-2\" x=\"{6}\" dx=\"5\" y=\"19.5\" style=\"font-family:Arial;font-size:3.5px;fill:white;\">{8}</text>\r\n" +
            "</g>\r\n</g>\r\n</g>\r\n";
        // header without footer: {2},{3} position, {4} vehicle logo, {5},{6} logo and text x,y,
        // {7} text offset, {8} title, {9} second line y, {10} frame offset, {11} description
        public const string IDS_SVG_XML_CRSHEADER =
            "<g id=\"grp-QUALARAHEADER\" transform=\"translate({0},{1})\">\r\n" +
            "<g transform=\"translate({2},{3}) translate(0,210) translate(0,{10}) scale(1,-1)\">\r\n" +
            "<use xlink:href=\"#sym-HEADERFRAME\" class=\"fillstyleHeaderFooter\"/>\r\n" +
            "<image xlink:href=\"{4}\" x=\"252\" y=\"2.5\" width=\"40\" height=\"17.5\"/>\r\n" +
            "<text id=\"txt-crsheader-1\" x=\"{5}\" y=\"{6}\" dy=\"{7}\" transform=\"translate(0,-12)\" style=\"font-family:Arial;font-size:6px;font-weight:bold;fill:white;\">{8}</text>\r\n" +
            "<text x=\"{5}\" y=\"{9}\" dy=\"{7}\" transform=\"translate(0,-4)\" style=\"font-family:Arial;font-size:3.5px;fill:white;\">{11}</text>\r\n" +
            "</g>\r\n</g>\r\n";

        // ---- footer: {0},{1} shift, {2} frame x, {3} logo group x, {4} logo, {5} logo x,
        //      {6} logo width, {7} text group x, {8} text centre x, {9} version info, {10} width ----
        public const string IDS_SVG_XML_CRSFOOTER =
            "<g id=\"grp-QUALARAFOOTER\" transform=\"translate({0},{1}) scale(1,-1)\">\r\n" +
            "<clipPath id=\"clip-crsfooter\"><rect x=\"-0.5\" y=\"0\" width=\"{10}\" height=\"10\"/></clipPath>\r\n" +
            "<use xlink:href=\"#sym-FOOTERFRAME\" class=\"fillstyleHeaderFooter\" transform=\"translate({2},0)\"/>\r\n" +
            "<g clip-path=\"url(#clip-crsfooter)\">\r\n" +
            "<g transform=\"translate({3},0)\"><image xlink:href=\"{4}\" x=\"{5}\" y=\"1.5\" width=\"{6}\" height=\"7\"/></g>\r\n" +
            "<g transform=\"translate({7},0)\"><text id=\"txt-crsfooter-1\" x=\"{8}\" y=\"6.2\" style=\"font-family:Arial;font-size:3.5px;fill:white;text-anchor:middle;\">{9}</text></g>\r\n" +
            "</g>\r\n</g>\r\n";
        /// <summary>
        /// Differs from IDS_SVG_XML_CRSFOOTER only in the gray frame class and black text; {10}
        /// sets the clip width, starting at x -0.5 like the frame's left edge.
        /// </summary>
        public const string IDS_SVG_XML_CRSFOOTER_WIN =
            "<g id=\"grp-QUALARAFOOTER\" transform=\"translate({0},{1}) scale(1,-1)\">\r\n" +
            "<clipPath id=\"clip-crsfooter\"><rect x=\"-0.5\" y=\"0\" width=\"{10}\" height=\"10\"/></clipPath>\r\n" +
            "<use xlink:href=\"#sym-FOOTERFRAME\" class=\"fillstyleHeaderGray\" transform=\"translate({2},0)\"/>\r\n" +
            "<g clip-path=\"url(#clip-crsfooter)\">\r\n" +
            "<g transform=\"translate({3},0)\"><image xlink:href=\"{4}\" x=\"{5}\" y=\"1.5\" width=\"{6}\" height=\"7\"/></g>\r\n" +
            "<g transform=\"translate({7},0)\"><text id=\"txt-crsfooter-1\" x=\"{8}\" y=\"6.2\" style=\"font-family:Arial;font-size:3.5px;fill:black;text-anchor:middle;\">{9}</text></g>\r\n" +
            "</g>\r\n</g>\r\n";
        /// <summary>
        /// {0} file, {1} version, {2} database; the outdated form appends a fixed English marker.
        /// </summary>
        public const string IDS_SVG_VERSION_INFO_STRING = "File {0} - version {1} - database {2}";
        public const string IDS_SVG_VERSION_INFO_OUTDATED_STRING = "File {0} - version {1} - database {2} - NOT UP TO DATE";

        // ---- menu: groups ({0},{1} translation) and buttons: {0},{1} extra attributes (empty),
        //      {2},{3} button position, {4} twice the text y (to flip the caption upright),
        //      {5},{6} text position, {7} caption ----
        public const string IDS_SVG_XML_CRSMENU_SIDE = "<g id=\"grp-QUALARAMENU\" transform=\"translate({0},{1})\">\r\n";
        public const string IDS_SVG_XML_CRSMENU_BOTTOM = "<g id=\"grp-QUALARAMENU\" transform=\"translate({0},{1})\">\r\n";
        /// <summary>
        /// {0}{1} follow the onclick attribute with no space, so non-empty extras must begin with
        /// one. With caption y 100, {4} = 200 gives translate(0,200) scale(1,-1), mapping 100 to
        /// 200 - 100 = 100, so the caption stays in place but reads upright.
        /// </summary>
        public const string IDS_SVG_XML_CRSMENU_BUTTON_ROOF =
            "<g id=\"roof_button\" onclick=\"setSVG('roof')\"{0}{1}><use id=\"frame-btn-roof\" class=\"fillstyleButtonOn\" xlink:href=\"#sym-MENUBUTTON\" x=\"{2}\" y=\"{3}\"/>" +
            "<text id=\"txt-btn-roof\" class=\"textstyleButtonOn\" transform=\"translate(0,{4}) scale(1,-1)\" x=\"{5}\" y=\"{6}\">{7}</text></g>\r\n";
        public const string IDS_SVG_XML_CRSMENU_BUTTON_SIDE =
            "<g id=\"side_button\" onclick=\"setSVG('side')\"{0}{1}><use id=\"frame-btn-side\" class=\"fillstyleButtonOn\" xlink:href=\"#sym-MENUBUTTON\" x=\"{2}\" y=\"{3}\"/>" +
            "<text id=\"txt-btn-side\" class=\"textstyleButtonOn\" transform=\"translate(0,{4}) scale(1,-1)\" x=\"{5}\" y=\"{6}\">{7}</text></g>\r\n";
        /// <summary>
        /// The constant says SEATS, but the ids and the setSVG argument all use seat.
        /// </summary>
        public const string IDS_SVG_XML_CRSMENU_BUTTON_SEATS =
            "<g id=\"seat_button\" onclick=\"setSVG('seat')\"{0}{1}><use id=\"frame-btn-seat\" class=\"fillstyleButtonOn\" xlink:href=\"#sym-MENUBUTTON\" x=\"{2}\" y=\"{3}\"/>" +
            "<text id=\"txt-btn-seat\" class=\"textstyleButtonOn\" transform=\"translate(0,{4}) scale(1,-1)\" x=\"{5}\" y=\"{6}\">{7}</text></g>\r\n";
        /// <summary>
        /// The intro button alone starts with the danger-zone fill; roof, side and seat start on
        /// and the remaining buttons off, each with matching text classes.
        /// </summary>
        public const string IDS_SVG_XML_CRSMENU_BUTTON_INTRO =
            "<g id=\"intro_button\" onclick=\"setSVG('intro')\"{0}{1}><use id=\"frame-btn-intro\" class=\"fillstyleButtonOnDZ\" xlink:href=\"#sym-MENUBUTTON\" x=\"{2}\" y=\"{3}\"/>" +
            "<text id=\"txt-btn-intro\" class=\"textstyleButtonOn\" transform=\"translate(0,{4}) scale(1,-1)\" x=\"{5}\" y=\"{6}\">{7}</text></g>\r\n";
        /// <summary>
        /// In every button the setSVG argument and the frame-btn- and txt-btn- suffixes use the
        /// same word, here deactivate.
        /// </summary>
        public const string IDS_SVG_XML_CRSMENU_BUTTON_DEACT =
            "<g id=\"deactivate_button\" onclick=\"setSVG('deactivate')\"{0}{1}><use id=\"frame-btn-deactivate\" class=\"fillstyleButtonOff\" xlink:href=\"#sym-MENUBUTTON\" x=\"{2}\" y=\"{3}\"/>" +
            "<text id=\"txt-btn-deactivate\" class=\"textstyleButtonOff\" transform=\"translate(0,{4}) scale(1,-1)\" x=\"{5}\" y=\"{6}\">{7}</text></g>\r\n";
        public const string IDS_SVG_XML_CRSMENU_BUTTON_FIRE =
            "<g id=\"fire_button\" onclick=\"setSVG('fire')\"{0}{1}><use id=\"frame-btn-fire\" class=\"fillstyleButtonOff\" xlink:href=\"#sym-MENUBUTTON\" x=\"{2}\" y=\"{3}\"/>" +
            "<text id=\"txt-btn-fire\" class=\"textstyleButtonOff\" transform=\"translate(0,{4}) scale(1,-1)\" x=\"{5}\" y=\"{6}\">{7}</text></g>\r\n";
        public const string IDS_SVG_XML_CRSMENU_BUTTON_WATER =
            "<g id=\"water_button\" onclick=\"setSVG('water')\"{0}{1}><use id=\"frame-btn-water\" class=\"fillstyleButtonOff\" xlink:href=\"#sym-MENUBUTTON\" x=\"{2}\" y=\"{3}\"/>" +
            "<text id=\"txt-btn-water\" class=\"textstyleButtonOff\" transform=\"translate(0,{4}) scale(1,-1)\" x=\"{5}\" y=\"{6}\">{7}</text></g>\r\n";
        public const string IDS_SVG_XML_CRSMENU_BUTTON_RECOVERY =
            "<g id=\"recovery_button\" onclick=\"setSVG('recovery')\"{0}{1}><use id=\"frame-btn-recovery\" class=\"fillstyleButtonOff\" xlink:href=\"#sym-MENUBUTTON\" x=\"{2}\" y=\"{3}\"/>" +
            "<text id=\"txt-btn-recovery\" class=\"textstyleButtonOff\" transform=\"translate(0,{4}) scale(1,-1)\" x=\"{5}\" y=\"{6}\">{7}</text></g>\r\n";
        public const string IDS_SVG_XML_CRSMENU_BUTTON_LEGEND =
            "<g id=\"legend_button\" onclick=\"setSVG('legend')\"{0}{1}><use id=\"frame-btn-legend\" class=\"fillstyleButtonOff\" xlink:href=\"#sym-MENUBUTTON\" x=\"{2}\" y=\"{3}\"/>" +
            "<text id=\"txt-btn-legend\" class=\"textstyleButtonOff\" transform=\"translate(0,{4}) scale(1,-1)\" x=\"{5}\" y=\"{6}\">{7}</text></g>\r\n";

        // ---- component menu: side (no arguments) or bottom ({0},{1} translation); buttons
        //      {0} attribute window id, {1},{2} position, {3} button graphic ----
        public const string IDS_SVG_XML_QUALARA_COMPONENT_MENU_SIDE = "<g id=\"grp-QUALARACOMPONENTMENU\">\r\n";
        public const string IDS_SVG_XML_QUALARA_COMPONENT_MENU_BOTTOM = "<g id=\"grp-QUALARACOMPONENTMENU\" transform=\"translate({0},{1})\">\r\n";
        /// <summary>
        /// {0} sits in single quotes inside a double-quoted attribute, e.g. grp-AW-AIRBAG gives
        /// onclick="ShowAttributes('grp-AW-AIRBAG',1,0,true)"; {3} is a whole graphic such as a
        /// CSymbolLibrary entry.
        /// </summary>
        public const string IDS_SVG_XML_QUALARA_COMPONENT_MENU_BUTTON = "<g transform=\"translate({1},{2})\" onclick=\"ShowAttributes('{0}',1,0,true)\" style=\"cursor:pointer;\">{3}</g>\r\n";
        /// <summary>
        /// Calls ExternalNotify('component:{0}') before the same ShowAttributes call, so {0} is
        /// written twice.
        /// </summary>
        public const string IDS_SVG_XML_QUALARA_COMPONENT_MENU_BUTTON_WITH_NOTIFY = "<g transform=\"translate({1},{2})\" onclick=\"ExternalNotify('component:{0}');ShowAttributes('{0}',1,0,true)\" style=\"cursor:pointer;\">{3}</g>\r\n";
        /// <summary>
        /// Placeholders move down by one: {0},{1} position and {2} graphic, with no click handler
        /// and no pointer cursor.
        /// </summary>
        public const string IDS_SVG_XML_QUALARA_COMPONENT_MENU_BUTTON_NO_EVENT = "<g transform=\"translate({0},{1})\">{2}</g>\r\n";

        // ---- attribute window title suffix for optional equipment, per language ----
        public const string IDS_QUALARA_COMPONENT_TYPE_OPTION_NLD = " (optie)";
        public const string IDS_QUALARA_COMPONENT_TYPE_OPTION_ENU = " (option)";
        public const string IDS_QUALARA_COMPONENT_TYPE_OPTION_GER = " (Option)";
        public const string IDS_QUALARA_COMPONENT_TYPE_OPTION_FRA = " (option)";
        public const string IDS_QUALARA_COMPONENT_TYPE_OPTION_ESP = " (opción)";
        public const string IDS_QUALARA_COMPONENT_TYPE_OPTION_POR = " (opção)";
        public const string IDS_QUALARA_COMPONENT_TYPE_OPTION_ITA = " (optional)";
        public const string IDS_QUALARA_COMPONENT_TYPE_OPTION_POL = " (opcja)";
        public const string IDS_QUALARA_COMPONENT_TYPE_OPTION_CZE = " (volitelná výbava)";
        public const string IDS_QUALARA_COMPONENT_TYPE_OPTION_SWE = " (tillval)";
        public const string IDS_QUALARA_COMPONENT_TYPE_OPTION_DAN = " (ekstraudstyr)";
        public const string IDS_QUALARA_COMPONENT_TYPE_OPTION_NOR = " (ekstrautstyr)";
        public const string IDS_QUALARA_COMPONENT_TYPE_OPTION_FIN = " (lisävaruste)";
        public const string IDS_QUALARA_COMPONENT_TYPE_OPTION_HUN = " (opció)";
        public const string IDS_QUALARA_COMPONENT_TYPE_OPTION_HRV = " (opcija)";
        public const string IDS_QUALARA_COMPONENT_TYPE_OPTION_HEB = " (אופציה)";
        public const string IDS_QUALARA_COMPONENT_TYPE_OPTION_SLV = " (opcija)";
        public const string IDS_QUALARA_COMPONENT_TYPE_OPTION_RUS = " (опция)";
        public const string IDS_QUALARA_COMPONENT_TYPE_OPTION_ARA = " (اختياري)";
        public const string IDS_QUALARA_COMPONENT_TYPE_OPTION_UKR = " (опція)";

        // ---- XSL-FO (PDF) ----
        public const string IDS_SVG_FO_BLOCK_ELEMENT = "<fo:block/>"; // 11 characters, see CSVGAttInfo
        public const string IDS_PDF_BGCOLOR_ROW1 = "#FFFFFF";
        public const string IDS_PDF_BGCOLOR_ROW2 = "#F2F2F2";
        public const string IDS_PDF_FGCOLOR_HEADER_BLACK = "black";
        public const string IDS_PDF_FGCOLOR_HEADER_WHITE = "white";
        /// <summary>
        /// {0} is the ID, then the same file, version and database fields as the SVG version info,
        /// each one placeholder later.
        /// </summary>
        public const string IDS_PDF_SUBTITLE_INFO_STRING = "QUALARA ID {0} - file {1} - version {2} - database {3}";
        public const string IDS_PDF_SUBTITLE_INFO_OUTDATED_STRING = "QUALARA ID {0} - file {1} - version {2} - database {3} - NOT UP TO DATE";
        /// <summary>
        /// {0} sits inside url('...') within a double-quoted attribute, so it must contain neither
        /// quote character.
        /// </summary>
        public const string IDS_PDF_FOOTER_LOGO_STRING = "<fo:external-graphic src=\"url('{0}')\" content-width=\"30mm\" content-height=\"scale-to-fit\"/>";
        public const string IDS_PDF_AGA_FOOTER_LOGO_STRING = "<fo:external-graphic src=\"url('{0}')\" content-width=\"45mm\" content-height=\"scale-to-fit\"/>";
    }
}
