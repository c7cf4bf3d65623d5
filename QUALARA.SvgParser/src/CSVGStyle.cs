/*
 * Holds one SVG style's stroke, fill, font, text anchor, text decoration and display settings, and
 * turns them into SVG attribute text. Generate_SVG_Source calls Format_SVG_Attributes. That method
 * asks Compare_Style_With_SVG_Default which groups differ from their defaults, then runs the
 * stroke, fill and font formatters for those groups. When a parent style is given, each formatter
 * skips values equal to the parent's. The owner type decides the path: stylesheet owners get raw
 * attributes and fixed colours picked by name prefix, and symbol shapes get overrides from
 * Format_SVG_Symbol_Attributes. The two file methods move the same fields in the same order, and
 * scaling and locale come from the shared graphics object passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using QUALARA.QualaraSVGPlugIn;

namespace QUALARA.SvgParser
{
    public partial class CSVGStyle
    {
        /// <summary>
        /// Error codes returned by this class, each a distinct offset from 0 to 54 added to
        /// Constants.CSVGStyle_Error_Base. They are expression-bodied properties, so the base is
        /// read again on every access.
        /// </summary>
        internal static class Errors 
        {
            public static int CSVGSPSVGS_OBJECT_NULL => Constants.CSVGStyle_Error_Base + 0;
            public static int CSVGSRMPF_FILE_READ_ERROR => Constants.CSVGStyle_Error_Base + 1;
            public static int CSVGSPSVGS_BUFFER_OVERFLOW_1 => Constants.CSVGStyle_Error_Base + 2;
            public static int CSVGSFSVGA_BUFFER_OVERFLOW => Constants.CSVGStyle_Error_Base + 3;
            public static int CSVGSSSW_VALUE_OUT_OF_RANGE => Constants.CSVGStyle_Error_Base + 4;
            public static int CSVGSFSVGFA_BUFFER_OVERFLOW => Constants.CSVGStyle_Error_Base + 5;
            public static int CSVGSSSC_COLOR_INDEX_OUT_OF_RAMGE => Constants.CSVGStyle_Error_Base + 6;
            public static int CSVGSFSVGFA_BUFFER_OVERFLOW_2 => Constants.CSVGStyle_Error_Base + 7;
            public static int CSVGSFSVGFA_BUFFER_OVERFLOW_3 => Constants.CSVGStyle_Error_Base + 8;
            public static int CSVGSSSO_VALUE_OUT_OF_RANGE => Constants.CSVGStyle_Error_Base + 9;
            public static int CSVGSSLC_VALUE_OUT_OF_RANGE => Constants.CSVGStyle_Error_Base + 10;
            public static int CSVGSSLC2_VALUE_OUT_OF_RANGE => Constants.CSVGStyle_Error_Base + 11;
            public static int CSVGSSLJ_VALUE_OUT_OF_RANGE => Constants.CSVGStyle_Error_Base + 12;
            public static int CSVGSSLJ2_VALUE_OUT_OF_RANGE => Constants.CSVGStyle_Error_Base + 13;
            public static int CSVGSSFS_INVALID_VALUE => Constants.CSVGStyle_Error_Base + 14;
            public static int CSVGSSFSTYLE_INVALID_VALUE => Constants.CSVGStyle_Error_Base + 15;
            public static int CSVGSSFV_INVALID_VALUE => Constants.CSVGStyle_Error_Base + 16; 
            public static int CSVGSSFW_INVALID_VALUE => Constants.CSVGStyle_Error_Base + 17;
            public static int CSVGSSFWM_INVALID_VALUE => Constants.CSVGStyle_Error_Base + 18;
            public static int CSCGSSTA_INVALID_VALUE => Constants.CSVGStyle_Error_Base + 19;
            public static int CSVGSSTD_INVALID_VALUE => Constants.CSVGStyle_Error_Base + 20;
            public static int CSVGSSFC_COLOR_INDEX_OUT_OF_RANGE => Constants.CSVGStyle_Error_Base + 21;
            public static int CSVGSSD_INVALID_VALUE=> Constants.CSVGStyle_Error_Base + 22;
            public static int CSVGSFSVGFA_BUFFER_OVERFLOW_4 => Constants.CSVGStyle_Error_Base + 23;
            public static int CSVGSFSVGFOA_BUFFER_OVERFLOW => Constants.CSVGStyle_Error_Base + 24;
            public static int CSVGSUFGS_OBJECT_NULL => Constants.CSVGStyle_Error_Base + 25;
            public static int CSVGSFSVGFOA_BUFFER_OVERFLOW_2 => Constants.CSVGStyle_Error_Base + 26;
            public static int CSVGSFSVGFOA_BUFFER_OVERFLOW_3 => Constants.CSVGStyle_Error_Base + 27;
            public static int CSVGSFSVGFOA_BUFFER_OVERFLOW_4 => Constants.CSVGStyle_Error_Base + 28;
            public static int CSVGSFSVGFOA_BUFFER_OVERFLOW_5 => Constants.CSVGStyle_Error_Base + 29;
            public static int CSVGSRMPF_OBJECT_NULL_0 => Constants.CSVGStyle_Error_Base + 30;
            public static int CSVGSFSVGA_BUFFER_OVERFLOW_2 => Constants.CSVGStyle_Error_Base + 31;
            public static int CSVGSFSVGA_BUFFER_OVERFLOW_3 => Constants.CSVGStyle_Error_Base + 32;
            public static int CSVGSFSVGA_BUFFER_OVERFLOW_4 => Constants.CSVGStyle_Error_Base + 33;
            public static int CSVGSFSVGA_BUFFER_OVERFLOW_5 => Constants.CSVGStyle_Error_Base + 34;
            public static int CSVGSFSVGA_BUFFER_OVERFLOW_6 => Constants.CSVGStyle_Error_Base + 35;
            public static int CSVGSFSVGA_BUFFER_OVERFLOW_7 => Constants.CSVGStyle_Error_Base + 36;
            public static int CSVGSFSVGA_BUFFER_OVERFLOW_8 => Constants.CSVGStyle_Error_Base + 37;
            public static int CSVGSFSVGFOA_BUFFER_OVERFLOW_6 => Constants.CSVGStyle_Error_Base + 38;
            public static int CSVGSFSVGFOA_BUFFER_OVERFLOW_7 => Constants.CSVGStyle_Error_Base + 39;
            public static int CSVGSFSVGFOA_BUFFER_OVERFLOW_8 => Constants.CSVGStyle_Error_Base + 40;
            public static int CSVGSFSVGFOA_BUFFER_OVERFLOW_9 => Constants.CSVGStyle_Error_Base + 41;
            public static int CSVGSFSVGFOA_BUFFER_OVERFLOW_10 => Constants.CSVGStyle_Error_Base + 42;
            public static int CSVGSFSVGFOA_BUFFER_OVERFLOW_11 => Constants.CSVGStyle_Error_Base + 43;
            public static int CSVGSFSVGAT_BUFFER_OVERFLOW => Constants.CSVGStyle_Error_Base + 44;
            public static int CSVGSFSVGAT_BUFFER_OVERFLOW_2 => Constants.CSVGStyle_Error_Base + 45;
            public static int CSVGSFSVGAT_BUFFER_OVERFLOW_3 => Constants.CSVGStyle_Error_Base + 46;
            public static int CSVGSFSVGAT_BUFFER_OVERFLOW_4 => Constants.CSVGStyle_Error_Base + 47;
            public static int CSVGSPSVGS_BUFFER_OVERFLOW => Constants.CSVGStyle_Error_Base + 48;
            public static int CSVGSPSVGS_BUFFER_OVERFLOW_2 => Constants.CSVGStyle_Error_Base + 49;
            public static int CSVGSFSVGSA_BUFFER_OVERFLOW_1 => Constants.CSVGStyle_Error_Base + 50;
            public static int CSVGSFSVGSA_BUFFER_OVERFLOW_2 => Constants.CSVGStyle_Error_Base + 51;
            public static int CSVGSFSVGSA_BUFFER_OVERFLOW_3 => Constants.CSVGStyle_Error_Base + 52;
            public static int CSVGSFSVGA_BUFFER_OVERFLOW_9 => Constants.CSVGStyle_Error_Base + 53;
            public static int CSVGSFSVGFA_BUFFER_OVERFLOW_5 => Constants.CSVGStyle_Error_Base + 54;
        }

        /// <summary>
        /// Written out as a display attribute only when it is not INLINE, and written even when it
        /// matches the parent style. Set_Display accepts only defined enum values.
        /// </summary>
        internal SVGDisplay m_display;
        /// <summary>
        /// The kind of element this style belongs to. It picks the formatting branch: STYLESHEET
        /// gets raw attributes and name-prefix colours, SYMBOL gets overrides, and PATH_ELEMENT
        /// gets no group attributes.
        /// </summary>
        internal SVGShape m_owner_type;
        /// <summary>
        /// Set to STYLE by the constructor and changed only by Read_MultiPlatform_File. The
        /// stroke-width minimum clamp checks it.
        /// </summary>
        internal SVGShape m_type;
        /// <summary>
        /// Selector name, empty after construction. When it is non-empty, Generate_SVG_Source
        /// writes a selector rule, and its prefixes choose fixed stylesheet stroke and fill
        /// colours.
        /// </summary>
        protected string m_name;
        /// <summary>
        /// The stroke, fill and font objects are replaced by reference in their setters, so after
        /// Set_Stroke or Set_Fill the style shares the caller's object.
        /// </summary>
        internal STROKE m_stroke;
        internal FILL m_fill;
        internal SVG_FONT m_font;
        internal SVGText_Anchor m_text_anchor;
        internal SVGText_Deco m_text_decoration;
        /// <summary>
        /// Shared context that supplies the locale, the fuel types and the max scale factor used
        /// when formatting stroke widths and dash arrays.
        /// </summary>
        private readonly CSVGGraphics m_graphics;

        /// <summary>
        /// Uses owner UNKNOWN_SHAPE, so none of the stylesheet, symbol or path-element branches
        /// apply until Set_Owner_Type or a file read sets an owner.
        /// </summary>
        public CSVGStyle(CSVGGraphics graphics)
            : this(graphics, SVGShape.UNKNOWN_SHAPE)
        {
        }

        public CSVGStyle(CSVGGraphics graphics, SVGShape owner_type)
        {
            // Starts from the same values that Init_Default_Values restores, plus an empty name
            // and type STYLE, so formatting an untouched style emits only what the group defaults
            // produce.
            m_name = string.Empty;
            m_display = SVGDisplay.INLINE;
            m_stroke = new STROKE();
            m_fill = new FILL();
            m_font = new SVG_FONT();
            m_type = SVGShape.STYLE;
            m_owner_type = owner_type;
            m_text_anchor = SVGText_Anchor.START;
            m_text_decoration = SVGText_Deco.NO_DECO;
            m_graphics = graphics;
        }

        /// <summary>
        /// Resets the style values but keeps the name, type, owner type and graphics. Stroke, fill
        /// and font reset themselves before anchor, decoration and display are set back.
        /// </summary>
        internal int Init_Default_Values()
        {
            m_stroke.Init_Default_Values();
            m_fill.Init_Default_Values();
            m_font.Init_Default_Values();
            m_text_anchor = SVGText_Anchor.START;
            m_text_decoration = SVGText_Deco.NO_DECO;
            m_display = SVGDisplay.INLINE;
            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Reads in exactly the order Write_MultiPlatform_File writes: owner type, type, name,
        /// anchor, decoration, display, then the stroke, fill and font blocks. Changing one side
        /// alone misaligns every later read. It stops at the first nonzero code from a group,
        /// leaving the later groups unchanged. schema_version is passed only to the group readers.
        /// </summary>
        internal int Read_MultiPlatform_File(System.IO.BinaryReader infile, int schema_version)
        {
            if (infile == null) return Errors.CSVGSRMPF_OBJECT_NULL_0;
            m_owner_type =(SVGShape)infile.ReadInt32();
            m_type =(SVGShape)infile.ReadInt32();
            infile.ReadQualaraString(ref m_name);
            m_text_anchor = (SVGText_Anchor)infile.ReadInt32();
            m_text_decoration = (SVGText_Deco)infile.ReadInt32();
            m_display = (SVGDisplay)infile.ReadInt32();

            int iRetCode = m_stroke.Read_MultiPlatform_File(infile, schema_version);
            if (iRetCode != Constants.NO_ERROR) return iRetCode;
            iRetCode = m_fill.Read_MultiPlatform_File(infile, schema_version);
            if (iRetCode != Constants.NO_ERROR) return iRetCode;
            return m_font.Read_MultiPlatform_File(infile, schema_version);
        }

        /// <summary>
        /// Mirror of Read_MultiPlatform_File. Enums are written as Int32 values and the name uses
        /// the same string helper the reader uses. No schema version is written here.
        /// </summary>
        public void Write_MultiPlatform_File(System.IO.BinaryWriter outfile)
        {
            outfile.Write((int)m_owner_type);
            outfile.Write((int)m_type);
            outfile.WriteQualaraString(m_name);
            outfile.Write((int)m_text_anchor);
            outfile.Write((int)m_text_decoration);
            outfile.Write((int)m_display);

            m_stroke.Write_MultiPlatform_File(outfile);
            m_fill.Write_MultiPlatform_File(outfile);
            m_font.Write_MultiPlatform_File(outfile);
        }

        /// <summary>
        /// Appends this style's SVG text to buf. A named style becomes a selector rule. An unnamed
        /// stylesheet-owned style is wrapped in IDS_SVG_SHAPE_STYLE here, because
        /// Format_SVG_Attributes leaves stylesheet attributes raw. Other owners get text that is
        /// already wrapped. If formatting fails, its code is returned and buf is left untouched.
        /// </summary>
        internal virtual int Generate_SVG_Source(System.Text.StringBuilder buf)
        {
            if (buf == null) return Errors.CSVGSPSVGS_OBJECT_NULL;
            string format_str = string.Empty;
            int iRetCode = Format_SVG_Attributes(ref format_str);
            if (iRetCode != Constants.NO_ERROR) return iRetCode;


            if (this.m_name.Length > 0)
            {
                // For Hebrew or Arabic locales, a name whose first nine characters are "textstyle"
                // gets the RTL text-style text added after its attributes, inside the same
                // selector.
                var lang = m_graphics.Get_QUALARA_Locale();
                if (lang == QUALARALocale.LOC_HEB || lang == QUALARALocale.LOC_ARA)
                {
                    if (String.Compare(this.m_name, 0, "textstyle", 0, 9) == 0)
                    {
                        format_str += Constants.IDS_SVG_ID_TEXTSTYLE_RTL;
                    }
                }

                buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_STYLE_SHEET_SELECTOR, m_name, format_str);
            }
            else if (this.m_owner_type == SVGShape.STYLESHEET)
            {
                buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_SHAPE_STYLE, format_str);
            }
            else
            {
                buf.Append(format_str);
            }
            return iRetCode;
        }

        /// <summary>
        /// Sets the four flags that tell Format_SVG_Attributes which groups to emit. Path elements
        /// report all false, so at most a non-INLINE display is written for them. Stroke and fill
        /// checks run before font, and the first nonzero code is returned with the later flags not
        /// yet set.
        /// </summary>
        internal int Compare_Style_With_SVG_Default(ref bool stroke_flag, ref bool fill_flag, ref bool font_flag, ref bool text_flag)
        {
            if (m_owner_type == SVGShape.PATH_ELEMENT)
            {
                stroke_flag = fill_flag = font_flag = text_flag = false;
                return Constants.NO_ERROR;
            }
            int iRetCode = m_stroke.Check_Stroke_Attributes(ref stroke_flag);
            if (iRetCode != Constants.NO_ERROR) return iRetCode;
            iRetCode = m_fill.Check_Fill_Attributes(ref fill_flag);
            if (iRetCode != Constants.NO_ERROR) return iRetCode;

            // Every stylesheet rule carries a fill, even when the fill equals the SVG default,
            // because the fill formatter then supplies a layer colour or the stored colour.
            if (!fill_flag && m_owner_type == SVGShape.STYLESHEET)
            {
                fill_flag = true;
            }

            iRetCode = m_font.Check_Font_Attributes(ref font_flag);
            if (iRetCode != Constants.NO_ERROR) return iRetCode;
            // text_flag is true when either the anchor is not START or the decoration is not
            // NO_DECO. It is set explicitly both ways, so a true value passed in cannot leak out.
            if (m_text_anchor != SVGText_Anchor.START || m_text_decoration != SVGText_Deco.NO_DECO)
            {
                text_flag = true;
            }
            else
            {
                text_flag = false;
            }
            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Builds this style's attribute text in the order stroke, fill, font, text, display, all
        /// appended to one attr_buf. A parent style suppresses values equal to the parent's, except
        /// display. Non-stylesheet owners get the text wrapped in IDS_SVG_SHAPE_STYLE. Stylesheet
        /// owners get it raw, for their caller to wrap or use as a selector body. The result is
        /// appended to format_str, never replaces it.
        /// </summary>
        internal int Format_SVG_Attributes(ref string format_str, CSVGStyle parent_style = null)
        {

            string attr_buf = string.Empty;
            bool stroke_attr_flag = false, fill_attr_flag = false, font_attr_flag = false, text_attr_flag = false;
            int iRetCode = Compare_Style_With_SVG_Default(ref stroke_attr_flag, ref fill_attr_flag, ref font_attr_flag, ref text_attr_flag);
            if (iRetCode != Constants.NO_ERROR) return iRetCode;
            if (stroke_attr_flag)
            {
                iRetCode = Format_SVG_Stroke_Attributes(ref attr_buf, parent_style);
            }
            // The code is checked after each group so a failing formatter stops later groups. When
            // a flag is false, iRetCode still holds the earlier success.
            if (iRetCode != Constants.NO_ERROR) return iRetCode;
            if (fill_attr_flag)
            {
                iRetCode = Format_SVG_Fill_Attributes(ref attr_buf, parent_style);
            }
            if (iRetCode != Constants.NO_ERROR) return iRetCode;
            if (font_attr_flag)
            {
                iRetCode = Format_SVG_Font_Attributes(ref attr_buf, parent_style);
            }
            if (iRetCode != Constants.NO_ERROR) return iRetCode;
            if (text_attr_flag)
            {
                if (m_text_anchor != SVGText_Anchor.START)
                {
                    if (parent_style == null || (parent_style != null && parent_style.m_text_anchor != m_text_anchor))
                    {
                        // Anchor and decoration values index the GlobalDeclarations name tables
                        // directly, so the enum order must match the table order.
                        attr_buf += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_TEXT_ANCHOR, GlobalDeclarations.TEXT_ANCHOR[(int)m_text_anchor].szName);
                    }
                }
                if (m_text_decoration != SVGText_Deco.NO_DECO)
                {
                    if (parent_style == null || (parent_style != null && parent_style.m_text_decoration != m_text_decoration))
                    {
                        attr_buf += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_TEXT_DECORATION, GlobalDeclarations.TEXT_DECORATION[(int)m_text_decoration].szName);
                    }
                }
            }
            if (m_display != SVGDisplay.INLINE)
            {
                attr_buf += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_DISPLAY, GlobalDeclarations.SVG_DISPLAY[(int)m_display].szName);
            }
            // An empty attr_buf is never wrapped, so a style with nothing to say adds nothing for
            // non-stylesheet owners.
            if (attr_buf.Length > 0 && this.m_owner_type != SVGShape.STYLESHEET)
            {
                format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_SHAPE_STYLE, attr_buf);
            }
            else
            {
                format_str += attr_buf;
            }
            return iRetCode;
        }

        /// <summary>
        /// Builds colour overrides for symbols and for shapes inside symbols, ignoring the stored
        /// stroke and fill colours. For a SYMBOL owner the shape id decides: the gas generator id
        /// gets a stroke, the pedestrian id a fill, and fuel-tank ids get colours by fuel type. Ids
        /// that also contain IDS_QUALARA_DANGERZ_ID are excluded from the first two. In any other
        /// case nothing is added. Only colour attributes are written, wrapped in
        /// IDS_SVG_SHAPE_STYLE, and the result is NO_ERROR unless the method delegates.
        /// </summary>
        internal int Format_SVG_Symbol_Attributes(ref string format_str, CSVGStyle parent_style, CSVGShape the_shape)
        {

            var stroke_id = string.Empty;
            var fill_id = string.Empty;
            if (m_owner_type == SVGShape.SYMBOL)
            {
                if (the_shape.Get_Id().IndexOf(Constants.IDS_SVG_ID_SYM_GASGENERATOR) != -1
                    && the_shape.Get_Id().IndexOf(Constants.IDS_QUALARA_DANGERZ_ID) == -1)
                {
                    stroke_id = Get_Stroke_Color_Name(7);
                }
                else if (the_shape.Get_Id().IndexOf(Constants.IDS_SVG_ID_SYM_PEDESTRIAN) != -1
                    && the_shape.Get_Id().IndexOf(Constants.IDS_QUALARA_DANGERZ_ID) == -1)
                {
                    fill_id = Get_Fill_Color_Name(149);
                }
                else if (!string.IsNullOrWhiteSpace(m_graphics.Get_QUALARA_FuelType())
                         && the_shape.Get_Id().IndexOf(Constants.IDS_SVG_ID_SYM_FUELTANK) >= 0
                         && the_shape.Get_Id() != Constants.IDS_SVG_ID_SYM_FUELTANK1BODY
                    )
                {
                    var ndx = 0;
                    var fill = string.Empty;
                    var stroke = string.Empty;
                    if (m_graphics.Has_QUALARA_Fuel_Type("GAS"))
                    {
                        fill = Get_Fill_Color_Name(31);
                        stroke = Get_Stroke_Color_Name(7);
                        ndx++;
                    }

                    if (m_graphics.Has_QUALARA_Fuel_Type("DIESEL"))
                    {
                        fill = Get_Fill_Color_Name(8355711);
                        stroke = Get_Stroke_Color_Name(7);
                        ndx++;
                    }

                    // ndx counts matching fuel types, and only exactly one match applies its
                    // colours. If both GAS and DIESEL match, ndx is 2 and neither colour is
                    // written.
                    if (ndx == 1)
                    {
                        fill_id = fill;
                        stroke_id = stroke;
                    }
                }
            }
            else if (the_shape != null && the_shape.Get_Parent_Type() == SVGShape.SYMBOL)
            {
                if (the_shape.Get_Id().IndexOf(Constants.IDS_SVG_ID_SYM_PEDESTRIAN) != -1
                    && the_shape.Get_Id().IndexOf(Constants.IDS_QUALARA_DANGERZ_ID) == -1)
                {
                    // Pedestrian paths get overrides only if their id also contains "path-1".
                    if (the_shape.Get_Type() == SVGShape.PATH && the_shape.Get_Id().IndexOf(@"path-1") != -1)
                    {
                        stroke_id = Get_Stroke_Color_Name(113);
                        fill_id = Get_Fill_Color_Name(136);
                    }
                    else if (the_shape.Get_Type() == SVGShape.POLYLINE && ((CSVGPolyLine)the_shape).Get_Points().Count <= 3)
                    {
                        stroke_id = Get_Stroke_Color_Name(113);
                        fill_id = Get_Fill_Color_Name(113);
                    }
                    else if (the_shape.Get_Type() == SVGShape.CIRCLE)
                    {
                        // Circles with a radius inside [1.0, 2.0] keep their colours. A radius of
                        // 1.5 adds nothing, while 0.5 or 3 gets the fill override.
                        if (((CSVGCircle)the_shape).Get_Radius() < 1.0 || ((CSVGCircle)the_shape).Get_Radius() > 2.0)
                        {
                            fill_id = Get_Fill_Color_Name(136);
                        }
                    }
                    else if (the_shape.Get_Type() == SVGShape.LINE)
                    {
                        // Absolute extents make the line's direction irrelevant. Only extents
                        // strictly inside (7.4, 7.5) and (2.0, 2.1) get the stroke override, e.g.
                        // from (0,0) to (-7.45, 2.05).
                        double width = Math.Abs(((CSVGLine)the_shape).Get_End_X() - ((CSVGLine)the_shape).Get_Start_X());
                        double height = Math.Abs(((CSVGLine)the_shape).Get_End_Y() - ((CSVGLine)the_shape).Get_Start_Y());
                        if (width > 7.4 && width < 7.5 && height > 2.0 && height < 2.1)
                        {
                            stroke_id = Get_Stroke_Color_Name(113);
                        }
                    }
                }
                else
                {
                    return Format_SVG_Attributes(ref format_str, parent_style);
                }
            }

            // Stroke is written before fill. If neither id was set, format_str is left unchanged.
            var attr_str = string.Empty;
            if (!string.IsNullOrEmpty(stroke_id))
            {
                attr_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_STROKE_COLOR, stroke_id);
            }
            if (!string.IsNullOrEmpty(fill_id))
            {
                attr_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_FILL_COLOR, fill_id);
            }
            if (!string.IsNullOrEmpty(attr_str))
            {
                format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_SHAPE_STYLE, attr_str);
            }
            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Factors of 0 and 1 are treated as no-ops. Only stroke and font are scaled, not fill, and
        /// only the font's result code is returned.
        /// </summary>
        internal int Set_Scale_Factor(double scale_factor)
        {
            if (scale_factor == 0.0 || scale_factor == 1.0)
                return Constants.NO_ERROR;
            m_stroke.Set_Scale_Factor(scale_factor);
            return m_font.Set_Scale_Factor(scale_factor);
        }

        internal SVGShape Get_Type() { return m_type; }

        internal SVGShape Get_Owner_Type() { return m_owner_type; }
        
        internal void Set_Owner_Type(SVGShape type) { m_owner_type = type; }

        internal string Get_Name() { return m_name; }
        public void Set_Name(string name) { m_name = name; }

        public STROKE Get_Stroke() { return m_stroke; }
        public void Set_Stroke(STROKE str) { m_stroke = str; }

        /// <summary>
        /// Any argument above -2, including -1, is used as the colour, while -2 or less falls back
        /// to the stored stroke colour. A named SVGColors.Map entry wins; otherwise the value is
        /// formatted as hex.
        /// </summary>
        internal string Get_Stroke_Color_Name(int svgColor = -2)
        {
            var color = svgColor > -2 ? svgColor : Get_Stroke_Color();

            if (SVGColors.Map.TryGetValue(color, out var colName))
            {
                return colName;
            }

            return Get_CSS_Color_In_Hex(color);
        }

        internal int Get_Stroke_Color() { return m_stroke.m_color; }

        /// <summary>
        /// Accepts only keys present in SVGColors.Map. Otherwise the stored colour stays unchanged
        /// and the error code is returned.
        /// </summary>
        internal int Set_Stroke_Color(int the_color)
        {
            if (!SVGColors.Map.ContainsKey(the_color))
                return Errors.CSVGSSSC_COLOR_INDEX_OUT_OF_RAMGE;
            m_stroke.m_color = the_color;
            return Constants.NO_ERROR;
        }

        internal double Get_Stroke_Width() { return m_stroke.m_width; }
        /// <summary>
        /// Negative widths are rejected. Zero is accepted and later written as a width of exactly
        /// 0, with no minimum clamp.
        /// </summary>
        internal int Set_Stroke_Width(double the_width)
        {
            if (the_width < 0.0) return Errors.CSVGSSSW_VALUE_OUT_OF_RANGE;
            m_stroke.m_width = the_width;
            return Constants.NO_ERROR;
        }
        internal double Get_Stroke_Opacity() { return m_stroke.m_opacity; }

        /// <summary>
        /// Replaces the contents in place, so the STROKE object is kept. Elements are copied, so
        /// later changes to dash_array do not reach the style. A null list makes AddRange throw
        /// after Clear has already emptied the array.
        /// </summary>
        internal int Set_Stroke_DashArray(List<double> dash_array)
        {
            m_stroke.m_dash_array.Clear();
            m_stroke.m_dash_array.AddRange(dash_array);
            return Constants.NO_ERROR;
        }

        internal SVGLineCap Get_Stroke_Line_Cap() { return m_stroke.m_line_cap; }

        internal SVGLineJoin Get_Stroke_Line_Join() { return m_stroke.m_line_join; }

        public FILL Get_Fill() { return m_fill; }
        public void Set_Fill(FILL fill) { m_fill = fill; }
        internal int Get_Fill_Color() { return m_fill.m_color; }
        /// <summary>
        /// Same lookup as Get_Stroke_Color_Name, but falls back to the stored fill colour.
        /// </summary>
        internal string Get_Fill_Color_Name(int svgColor = -2)
        {
            var color = svgColor > -2 ? svgColor : Get_Fill_Color();

            if (SVGColors.Map.TryGetValue(color, out var colName))
            {
                return colName;
            }

            return Get_CSS_Color_In_Hex(color);
        }
        /// <summary>
        /// Accepts only SVGColors.Map keys, the same rule as Set_Stroke_Color. The looked-up name
        /// is discarded.
        /// </summary>
        internal int Set_Fill_Color(int the_color)
        {
            if (!SVGColors.Map.TryGetValue(the_color, out var _))
                return Errors.CSVGSSFC_COLOR_INDEX_OUT_OF_RANGE;
            m_fill.m_color = the_color;
            return Constants.NO_ERROR;
        }
        /// <summary>
        /// Stores whatever Get_SVG_Color_Index returns for the string, without a map check, and
        /// returns NO_ERROR.
        /// </summary>
        internal int Set_Fill_Color(string the_color)
        {
            m_fill.m_color = SVGColors.Get_SVG_Color_Index(the_color);
            return Constants.NO_ERROR;
        }
        internal double Get_Fill_Opacity() { return m_fill.m_opacity; }
        /// <summary>
        /// Stored as given. The fill formatter writes it only when it differs from
        /// DEFAULT_FILL_OPACITY.
        /// </summary>
        internal int Set_Fill_Opacity(double the_opacity)
        {
            m_fill.m_opacity = the_opacity;
            return Constants.NO_ERROR;
        }
        internal SVGFillRule Get_Fill_Rule() { return m_fill.m_fill_rule; }

        public string Get_Fill_URI_Ref() { return m_fill.m_uri_ref; }
        internal int Set_Fill_URI_Ref(string the_uri_ref)
        {
            m_fill.m_uri_ref = the_uri_ref;
            return Constants.NO_ERROR;
        }

        public SVG_FONT Get_Font() { return m_font; }
        public string Get_Font_Family() { return m_font.m_family; }
        
        /// <summary>
        /// Family and size are stored as given. An empty family or a zero size is treated as unset
        /// and not written.
        /// </summary>
        internal int Set_Font_Family(string str)
        {
            m_font.m_family = str;
            return Constants.NO_ERROR;
        }
        
        internal int Set_Font_Size(double val)
        {
            m_font.m_size = val;
            return Constants.NO_ERROR;
        }

        internal SVGFont_Stretch Get_Font_Stretch() { return m_font.m_stretch; }

        internal SVGFont_Style Get_Font_Style() { return m_font.m_style; }

        internal SVGFont_Variant Get_Font_Variant() { return m_font.m_variant; }

        internal SVGFont_Weight Get_Font_Weight() { return m_font.m_weight; }

        internal SVGText_Anchor Get_Text_Anchor() { return m_text_anchor; }

        internal SVGText_Deco Get_Text_Decoration() { return m_text_decoration; }

        internal SVGDisplay Get_Display() { return m_display; }
        /// <summary>
        /// Enum.IsDefined rejects values cast from integers outside SVGDisplay, leaving m_display
        /// unchanged.
        /// </summary>
        public int Set_Display(SVGDisplay disp)
        {
            if (!Enum.IsDefined(typeof(SVGDisplay), disp)) return Errors.CSVGSSD_INVALID_VALUE;
            m_display = disp;
            return Constants.NO_ERROR;
        }

        // Utility methods
        protected internal int Format_SVG_Stroke_Attributes(ref string format_str, CSVGStyle parent_style = null)
        {
            // Appends stroke attributes to format_str. Each is written only when it is not the
            // default and differs from the parent's stroke. Colour and width have their own rules:
            // a colour of -1 is never written, and stylesheet owners always get a width.
            STROKE parent_stroke = null;
            var stroke_id = string.Empty;
            if (parent_style != null)
            {
                parent_stroke = parent_style.Get_Stroke();
            }
            // The parent comparison uses stored colours, so a stylesheet layer colour never
            // decides whether the attribute is written, only what it says.
            if (this.Get_Stroke_Color() != -1)
            {
                if (parent_stroke == null || (parent_stroke != null && parent_stroke.m_color != m_stroke.m_color))
                {
                    // Stylesheet name prefixes are checked in order and the first match picks a
                    // fixed colour index. With no match, the stored colour is used.
                    if (this.m_owner_type == SVGShape.STYLESHEET)
                    {
                        if (m_name.Length >= 11 && m_name.StartsWith(Constants.IDS_SVG_ID_LAYER_AIRBAG))
                        {
                            stroke_id = Get_Stroke_Color_Name(113);
                        }
                        else if (m_name.Length >= 13 && m_name.StartsWith(Constants.IDS_SVG_ID_LAYER_BELTPRET))
                        {
                            stroke_id = Get_Stroke_Color_Name(7);
                        }
                        else if ((m_name.Length >= 9 && m_name.StartsWith(Constants.IDS_SVG_ID_LAYER_MISC)) ||
                                 (m_name.Length >= 12 && m_name.StartsWith(Constants.IDS_SVG_ID_LAYER_RSAMISC)))
                        {
                            stroke_id = Get_Stroke_Color_Name(7);
                        }
                        else if (m_name.Length >= 10 && m_name.StartsWith(Constants.IDS_SVG_ID_LAYER_REINF))
                        {
                            stroke_id = Get_Stroke_Color_Name(7);
                        }
                        else if (m_name.Length >= 16 && m_name.StartsWith(Constants.IDS_SVG_ID_LAYER_ALTFUELBODY))
                        {
                            stroke_id = Get_Stroke_Color_Name(7);
                        }

                        if (string.IsNullOrEmpty(stroke_id))
                        {
                            stroke_id = Get_Stroke_Color_Name();
                        }

                        format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_STROKE_COLOR, stroke_id);
                    }
                    else
                    {
                        format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_STROKE_COLOR, Get_Stroke_Color_Name());
                    }

                }
            }
            // Because && binds tighter than ||, stylesheet owners always get a width, even one
            // equal to the default or the parent's.
            if (this.Get_Stroke_Width() != Constants.DEFAULT_STROKE_WIDTH &&
                 (parent_stroke == null || (parent_stroke != null && parent_stroke.m_width != m_stroke.m_width)) || m_owner_type == SVGShape.STYLESHEET)
            {
                var width = 0.0;
                if (this.Get_Stroke_Width() != 0.0)
                {
                    // The width is multiplied by 0.175·|max scale|^0.585. A scale of 1 gives
                    // 0.175, so width 2 becomes 0.35. A scale of 10 gives about 0.673, so width 2
                    // becomes about 1.35. The result is capped at MAX_STROKE_WIDTH.
                    var Max_Scale_Factor = 0.175 * Math.Pow(Math.Abs(m_graphics.Get_Max_Scale_Factor()), 0.585);
                    width = (this.Get_Stroke_Width()) * Max_Scale_Factor;
                    if (width > Constants.MAX_STROKE_WIDTH) width = Constants.MAX_STROKE_WIDTH;
                    // Widths below MIN_STROKE_WIDTH are raised, except for text styles. A
                    // STYLE-type style keeps its thinner width when its name contains "textstyle"
                    // or its owner is TEXT or ATT_TEXT.
                    if (width < Constants.MIN_STROKE_WIDTH &&
                        (m_type != SVGShape.STYLE || (m_name.IndexOf("textstyle") == -1 &&
                                                         m_owner_type != SVGShape.TEXT && m_owner_type != SVGShape.ATT_TEXT)))
                        width = Constants.MIN_STROKE_WIDTH;
                }
                else
                {
                    // A stored width of zero skips scaling and clamping, so exactly 0 is written.
                    width = 0.0;
                }
                format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_STROKE_WIDTH, width);
            }
            // Opacity is written unscaled, only when it differs from DEFAULT_STROKE_OPACITY and
            // from the parent's.
            if (this.Get_Stroke_Opacity() != Constants.DEFAULT_STROKE_OPACITY)
            {
                if (parent_stroke == null || (parent_stroke != null && parent_stroke.m_opacity != m_stroke.m_opacity))
                {
                    format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_STROKE_OPACITY, Get_Stroke_Opacity());
                }
            }

            // Compare dash_arrays element-by-element
            int dash_count = m_stroke.m_dash_array.Count;
            int parent_dash_count = parent_stroke != null ? parent_stroke.m_dash_array.Count : 0;
            // Each dash value is divided by |max scale factor| and the values are joined with ",
            // ". A dash of 10 with a scale of -5 becomes 2. An array identical to the parent's
            // produces an empty string and no attribute.
            if (dash_count != 0)
            {
                int j = -1;
                string dash_array_str = string.Empty;
                bool same_dash = dash_count == parent_dash_count &&
                                 m_stroke.m_dash_array.SequenceEqual(parent_stroke.m_dash_array);
                while (++j < dash_count)
                {
                    double dash_val = m_stroke.m_dash_array[j];
                    // The whole array is written when there is no parent array, when the lengths
                    // differ, or when any entry differs from the parent's entry at the same index.
                    if (!same_dash) {

                        // The separator depends on the index, not on how many entries were
                        // written.
                        if (j > 0)
                        {
                            dash_array_str += ", ";
                        }
                        dash_array_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_FLOAT_NUMBER, dash_val / Math.Abs(m_graphics.Get_Max_Scale_Factor()));
                    }
                }
                if (dash_array_str.Length > 0)
                {
                    // The numbers were already formatted with InvariantCulture above; this call
                    // only inserts the joined string.
                    format_str += string.Format(Constants.IDS_SVG_STROKE_DASHARRAY, dash_array_str);
                }
            }

            // Cap, join and miter limit follow the same rule: they are written only when not BUTT,
            // MITER or DEFAULT_STROKE_MITER_LIMIT, and when they differ from the parent's.
            if (this.Get_Stroke_Line_Cap() != SVGLineCap.BUTT)
            {
                if (parent_stroke == null || (parent_stroke != null && parent_stroke.m_line_cap != m_stroke.m_line_cap))
                {
                    format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_STROKE_LINE_CAP, Get_Stroke_Line_Cap_Str());
                }
            }
            if (this.Get_Stroke_Line_Join() != SVGLineJoin.MITER)
            {
                if (parent_stroke == null || (parent_stroke != null && parent_stroke.m_line_join != m_stroke.m_line_join))
                {
                    format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_STROKE_LINE_JOIN, Get_Stroke_Line_Join_Str());
                }
            }
            if (m_stroke.m_miter_limit != Constants.DEFAULT_STROKE_MITER_LIMIT)
            {
                if (parent_stroke == null || (parent_stroke != null && parent_stroke.m_miter_limit != m_stroke.m_miter_limit))
                {
                    format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_STROKE_MITER_LIMIT, Get_Stroke_Miter_Limit());
                }
            }
            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Appends fill attributes. A non-empty URI reference that differs from the parent's is
        /// written alone and ends the method, so colour, opacity and rule are skipped. Stylesheet
        /// owners always get a fill colour, either a layer colour or the stored one. Other owners
        /// get one only when it differs from the parent's.
        /// </summary>
        protected internal int Format_SVG_Fill_Attributes(ref string format_str, CSVGStyle parent_style = null)
        {
            FILL parent_fill = null;
            if (parent_style != null)
            {
                parent_fill = parent_style.Get_Fill();
            }
            // A URI equal to the parent's falls through to the normal colour formatting.
            if (m_fill.m_uri_ref != string.Empty)
            {
                if (parent_fill == null || (parent_fill != null && parent_fill.m_uri_ref != m_fill.m_uri_ref))
                {
                    format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_FILL_URI_REF, Get_Fill_URI_Ref());
                    return Constants.NO_ERROR;
                }
            }
            // These prefix checks pick fixed fill indexes in order, the first match winning.
            // Unlike stroke, there is no -1 skip here.
            if (m_owner_type == SVGShape.STYLESHEET)
            {
                string fill_id = null;
                if (m_name.StartsWith(Constants.IDS_SVG_ID_LAYER_AIRBAG))
                {
                    fill_id = Get_Fill_Color_Name(149);
                }
                else if (m_name.StartsWith(Constants.IDS_SVG_ID_LAYER_BELTPRET))
                {
                    fill_id = Get_Fill_Color_Name(148);
                }
                else if (m_name.StartsWith(Constants.IDS_SVG_ID_LAYER_MISC) || m_name.StartsWith(Constants.IDS_SVG_ID_LAYER_RSAMISC))
                {
                    fill_id = Get_Fill_Color_Name(76);
                }
                else if (m_name.StartsWith(Constants.IDS_SVG_ID_LAYER_REINF))
                {
                    fill_id = Get_Fill_Color_Name(147);
                }
                else if (m_name.StartsWith(Constants.IDS_SVG_ID_LAYER_ALTFUELBODY))
                {
                    fill_id = Get_Fill_Color_Name(150);
                }

                if (string.IsNullOrEmpty(fill_id))
                {
                    fill_id = Get_Fill_Color_Name();
                }
                format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_FILL_COLOR, fill_id);
            }
            else if (parent_fill == null || (parent_fill != null && parent_fill.m_color != m_fill.m_color))
            {
                format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_FILL_COLOR, Get_Fill_Color_Name());
            }
            // Danger-zone stylesheet layers write 0.05 instead of the stored opacity. This happens
            // only when the stored opacity is non-default and differs from the parent's. Otherwise
            // opacity stays 0.0 and falls back to the stored value.
            if (Get_Fill_Opacity() != Constants.DEFAULT_FILL_OPACITY)
            {
                if (parent_fill == null || (parent_fill != null && parent_fill.m_opacity != m_fill.m_opacity))
                {
                    var opacity = 0.0;
                    if (this.m_owner_type == SVGShape.STYLESHEET && m_name.StartsWith(Constants.IDS_SVG_ID_LAYER_DANGERZ))
                    {
                        opacity = 0.05;
                    }

                    if (opacity == 0.0)
                        opacity = Get_Fill_Opacity();

                    format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_FILL_OPACITY, opacity);
                }
            }
            // The fill rule is written only when it is not NONZERO and differs from the parent's.
            if (Get_Fill_Rule() != SVGFillRule.NONZERO)
            {
                if (parent_fill == null || (parent_fill != null && parent_fill.m_fill_rule != m_fill.m_fill_rule))
                {
                    format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_FILL_RULE, Get_Fill_Rule_Str());
                }
            }
            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Appends font attributes. Each is written only when not at its default (empty family,
        /// zero size, NORMAL enums, zero angles, LR mode, zero spacing) and when it differs from
        /// the parent's font.
        /// </summary>
        protected int Format_SVG_Font_Attributes(ref string format_str, CSVGStyle parent_style = null)
        {
            SVG_FONT parent_font = null;
            if (parent_style != null)
            {
                parent_font = parent_style.Get_Font();
            }
            if (m_font.m_family.Length > 0)
            {
                if (parent_font == null || (parent_font != null && parent_font.m_family != m_font.m_family))
                {
                    format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_FONT_FAMILY, Get_Font_Family());
                }
            }
            if (m_font.m_size != 0.0)
            {
                if (parent_font == null || (parent_font != null && parent_font.m_size != m_font.m_size))
                {
                    // Size is scaled by 0.75 when written, so a stored 16 becomes 12. The parent
                    // comparison uses the unscaled stored sizes.
                    var font_size = 0.75 * m_font.m_size;
                    format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_FONT_SIZE, font_size);
                }
            }
            if (Get_Font_Stretch() != SVGFont_Stretch.NORMAL_STRETCH)
            {
                if (parent_font == null || (parent_font != null && parent_font.m_stretch != m_font.m_stretch))
                {
                    format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_FONT_STRETCH, Get_Font_Stretch_Str());
                }
            }
            if (Get_Font_Style() != SVGFont_Style.NORMAL_STYLE)
            {
                if (parent_font == null || (parent_font != null && parent_font.m_style != m_font.m_style))
                {
                    format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_FONT_STYLE, Get_Font_Style_Str());
                }
            }
            if (Get_Font_Variant() != SVGFont_Variant.NORMAL_VARIANT)
            {
                if (parent_font == null || (parent_font != null && parent_font.m_variant != m_font.m_variant))
                {
                    format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_FONT_VARIANT, Get_Font_Variant_Str());
                }
            }
            if (Get_Font_Weight() != SVGFont_Weight.NORMAL_WEIGHT)
            {
                if (parent_font == null || (parent_font != null && parent_font.m_weight != m_font.m_weight))
                {
                    format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_FONT_WEIGHT, Get_Font_Weight_Str());
                }
            }
            if (m_font.m_glyph_hor_angle != 0.0)
            {
                if (parent_font == null || (parent_font != null && parent_font.m_glyph_hor_angle != m_font.m_glyph_hor_angle))
                {
                    format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_FONT_HOR_ANGLE, Get_Font_Glyph_Hor_Angle());
                }
            }
            if (m_font.m_glyph_vert_angle != 0.0)
            {
                if (parent_font == null || (parent_font != null && parent_font.m_glyph_vert_angle != m_font.m_glyph_vert_angle))
                {
                    format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_FONT_VERT_ANGLE, Get_Font_Glyph_Vert_Angle());
                }
            }
            // The writing mode is emitted for any value other than LR.
            if (m_font.m_write_mode != SVGWrite_Mode.LR)
            {
                if (parent_font == null || (parent_font != null && parent_font.m_write_mode != m_font.m_write_mode))
                {
                    format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_FONT_WRITING_MODE, Get_Font_Writing_Mode());
                }
            }
            if (m_font.m_letter_space != 0.0)
            {
                if (parent_font == null || (parent_font != null && parent_font.m_letter_space != m_font.m_letter_space))
                {
                    format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_FONT_LETTER_SPACING, Get_Font_Letter_Spacing());
                }
            }
            if (m_font.m_word_space != 0.0)
            {
                if (parent_font == null || (parent_font != null && parent_font.m_word_space != m_font.m_word_space))
                {
                    format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_FONT_WORD_SPACING, Get_Font_Word_Spacing());
                }
            }
            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Takes bits 0–7, 8–15 and 16–23 as the three hex pairs, low byte first, and drops higher
        /// bits. 0x123456 gives "#563412", and -1 gives "#ffffff" because the shift keeps the sign
        /// bits.
        /// </summary>
        private string Get_CSS_Color_In_Hex(int svgColor)
        {
            return string.Format(CultureInfo.InvariantCulture, "#{0:x2}{1:x2}{2:x2}", svgColor & 0xFF, (svgColor >> 8) & 0xFF, (svgColor >> 16) & 0xFF);
        }
    }
}
