/*
 * Keeps a map of CSVGStyle objects ordered by name, loads and saves it in a binary stream, and
 * writes it out as an SVG style sheet block. Read_MultiPlatform_File replaces the map with entries
 * read as a count followed by key and style pairs, and Write_MultiPlatform_File writes the same
 * layout. Generate_SVG_Source walks the map, changes a few named styles in place, filters the rest
 * by print mode, product mode and name, then appends fixed text, button and dark-mode rules. In
 * complete SVG output it may also add an ARIAL_6 style to the map, which changes what later calls
 * do.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Globalization;

namespace QUALARA.SvgParser
{
    public class CSVGStyleSheet
    {
        /// <summary>
        /// Error codes are offsets from Constants.CSVGStyleSheet_Error_Base, so each one stays
        /// distinct only while the offsets here stay distinct.
        /// </summary>
        internal static class Errors
        {
            public static int CSVGSSRMPF_OBJECT_NULL_0 { get { return Constants.CSVGStyleSheet_Error_Base; } }
            public static int CSVGSSAS_OBJECT_NULL { get { return Constants.CSVGStyleSheet_Error_Base + 1; } }
            public static int CSVGSSAS_DUPLICATE_FOUND { get { return Constants.CSVGStyleSheet_Error_Base + 2; } }
            public static int CSVGSSRS_NOT_FOUND { get { return Constants.CSVGStyleSheet_Error_Base + 3; } }
            public static int CSVGSSS_OBJECT_NULL { get { return Constants.CSVGStyleSheet_Error_Base + 4; } }
            public static int CSVGSSRMPF_OBJECT_NULL_1 { get { return Constants.CSVGStyleSheet_Error_Base + 5; } }
            public static int CSVGSSRMPF_KEY_LEN_ERROR { get { return Constants.CSVGStyleSheet_Error_Base + 6; } }
            public static int CSVGSSRMPF_FILE_READ_ERROR { get { return Constants.CSVGStyleSheet_Error_Base + 7; } }
            public static int CSVGHPSVGS_OBJECT_NULL { get { return Constants.CSVGStyleSheet_Error_Base + 8; } }
            public static int CSVGSSPSVGS_BUFFER_OVERFLOW_1 { get { return Constants.CSVGStyleSheet_Error_Base + 9; } }
            public static int CSVGSSPSVGS_OBJECT_NULL { get { return Constants.CSVGStyleSheet_Error_Base + 10; } }
            public static int CSVGSSPSVGS_BUFFER_OVERFLOW_2 { get { return Constants.CSVGStyleSheet_Error_Base + 11; } }
            public static int CSVGSSPSVGS_BUFFER_OVERFLOW_3 { get { return Constants.CSVGStyleSheet_Error_Base + 12; } }
            public static int CSVGSSPSVGS_BUFFER_OVERFLOW_4 { get { return Constants.CSVGStyleSheet_Error_Base + 13; } }
            public static int CSVGSSPSVGS_BUFFER_OVERFLOW_5 { get { return Constants.CSVGStyleSheet_Error_Base + 14; } }
            public static int CSVGSSPSVGS_BUFFER_OVERFLOW_6 { get { return Constants.CSVGStyleSheet_Error_Base + 15; } }
            public static int CSVGSSPSVGS_BUFFER_OVERFLOW_7 { get { return Constants.CSVGStyleSheet_Error_Base + 16; } }
            public static int CSVGSSPSVGS_BUFFER_OVERFLOW_8 { get { return Constants.CSVGStyleSheet_Error_Base + 17; } }
            public static int CSVGSSPSVGS_BUFFER_OVERFLOW_9 { get { return Constants.CSVGStyleSheet_Error_Base + 18; } }
            public static int CSVGSSPSVGS_BUFFER_OVERFLOW_10 { get { return Constants.CSVGStyleSheet_Error_Base + 19; } }
            public static int CSVGSSPSVGS_BUFFER_OVERFLOW_11 { get { return Constants.CSVGStyleSheet_Error_Base + 20; } }
            public static int CSVGSSASTM_OBJECT_NULL { get { return Constants.CSVGStyleSheet_Error_Base + 21; } }
            public static int CSVGSSASTM_MAP_OBJECT_NULL { get { return Constants.CSVGStyleSheet_Error_Base + 22; } }
            public static int CSVGSSPSVGS_MAP_OBJECT_NULL { get { return Constants.CSVGStyleSheet_Error_Base + 23; } }
            public static int CSVGSSPSVGS_BUFFER_OVERFLOW_12 { get { return Constants.CSVGStyleSheet_Error_Base + 24; } }
            public static int CSVGSSPSVGS_BUFFER_OVERFLOW_13 { get { return Constants.CSVGStyleSheet_Error_Base + 25; } }
            public static int CSVGSSPSVGS_BUFFER_OVERFLOW_14 { get { return Constants.CSVGStyleSheet_Error_Base + 26; } }
        }

        /// <summary>
        /// The ordinal comparer makes lookups case-sensitive and fixes iteration order to byte-wise
        /// key order, and that order decides both the order of the file entries and the order of
        /// the CSS rules.
        /// </summary>
        private SortedDictionary<string, CSVGStyle> m_style_map;

        /// <summary>
        /// Init_Default_Values only clears the map, so a new sheet starts empty.
        /// </summary>
        internal CSVGStyleSheet()
        {
            m_style_map = new SortedDictionary<string, CSVGStyle>(StringComparer.Ordinal);
            Init_Default_Values();
        }

        /// <summary>
        /// Returns before touching the map if the reader is null; otherwise the map is cleared
        /// first, so a style that fails to read leaves only the entries read before it. Each entry
        /// is stored under the key read from the stream, not under the style's own name.
        /// </summary>
        internal int Read_MultiPlatform_File(CSVGGraphics graphics, BinaryReader infile, int schema_version)
        {
            if (infile == null)
                return Errors.CSVGSSRMPF_OBJECT_NULL_0;
            // A count of zero or below skips the loop but still leaves the map cleared.
            int entries = infile.ReadInt32();
            m_style_map.Clear();
            for (int i = 0; i < entries; ++i)
            {
                string the_key = string.Empty;
                infile.ReadQualaraString(ref the_key);
                CSVGStyle style = new CSVGStyle(graphics);
                int error = style.Read_MultiPlatform_File(infile, schema_version);
                if (error != Constants.NO_ERROR)
                {
                    return error;
                }
                // SortedDictionary.Add throws ArgumentException if the stream repeats a key,
                // rather than returning an error code.
                m_style_map.Add(the_key, style);
            }
            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Writes the layout that Read_MultiPlatform_File expects: an Int32 count, then each key
        /// string and style in ordinal key order.
        /// </summary>
        public void Write_MultiPlatform_File(BinaryWriter outfile)
        {
            outfile.Write(m_style_map.Count);
            foreach (KeyValuePair<string, CSVGStyle> entry in m_style_map)
            {

                outfile.WriteQualaraString(entry.Key);
                entry.Value.Write_MultiPlatform_File(outfile);
            }
        }

        internal int Generate_SVG_Source(CSVGGraphics graphics, StringBuilder buf, bool omit_name = false, bool omit_id = false, bool omit_class = false)
        {
            string st_legend = Constants.IDS_SVG_ID_STYLE_LEGEND;
            string st_atts = Constants.IDS_SVG_ID_STYLE_ATT;
            string st_pict = Constants.IDS_SVG_ID_STYLE_PICT;
            string st_introview = Constants.IDS_SVG_ID_STYLE_INTROVIEW;
            string st_deactivate = Constants.IDS_SVG_ID_STYLE_DEACTIVATE;
            string st_fire = Constants.IDS_SVG_ID_STYLE_FIRE;
            string st_water = Constants.IDS_SVG_ID_STYLE_WATER;
            string st_0 = Constants.IDS_SVG_ID_STYLE_0;
            string st_arial_style = Constants.IDS_SVG_ID_TEXTSTYLE_ARIAL;
            // Takes the stroke width of the first ARIAL_8 or ARIAL_10 style met, in map order,
            // that has a nonzero width; it stays 0 if there is none.
            double original_stroke = 0;
            bool is_hebrew_or_arabic = graphics.Get_QUALARA_Locale() == QUALARALocale.LOC_HEB || graphics.Get_QUALARA_Locale() == QUALARALocale.LOC_ARA;

            if (buf == null)
            {
                return Errors.CSVGHPSVGS_OBJECT_NULL;
            }
            buf.Append(Constants.IDS_SVG_STYLE_SHEET_START);
            int error = Constants.NO_ERROR;
            foreach (KeyValuePair<string, CSVGStyle> entry in m_style_map)
            {
                if (error != Constants.NO_ERROR)
                {
                    return error;
                }
                CSVGStyle style = entry.Value;
                // These edits are made to the stored style objects, so the default font family and
                // the border fill persist in the map after this call.
                if (style.Get_Name() == Constants.IDS_SVG_ID_TEXTSTYLE_ARIAL_8 ||
                    style.Get_Name() == Constants.IDS_SVG_ID_TEXTSTYLE_ARIAL_10)
                {
                    if (style.Get_Font_Family().Length == 0)
                    {
                        error = style.Set_Font_Family(Constants.IDS_SVG_TEXTSTYLE_ARIAL);
                    }
                    if (original_stroke == 0)
                    {
                        original_stroke = style.Get_Stroke_Width();
                    }
                }
                else if (graphics.Is_Complete_SVG() && style.Get_Name() == Constants.IDS_SVG_ID_STYLE_ATT_BORDER)
                {
                    error = style.Set_Fill_Opacity(1.0);
                    if (error == Constants.NO_ERROR)
                    {
                        style.Set_Fill_Color(graphics.Get_Button_Off_Color());
                    }
                }
                // The first test drops the six interactive styles only in print mode or in the
                // LITE, ADV_LITE, EC and APP_LT modes; every other style passes. The second test,
                // in print mode only, also drops the legend style, st_0 and any name containing
                // the Arial text style string.
                if (!(graphics.Get_Print_Mode() ||
                   graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_LITE ||
                   graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_LITE ||
                   graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_EC ||
                   graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_APP_LT) ||

                   ((style.Get_Name() != st_introview &&
                    style.Get_Name() != st_deactivate &&
                    style.Get_Name() != st_fire &&
                    style.Get_Name() != st_water &&
                    style.Get_Name() != st_atts &&
                    style.Get_Name() != st_pict)))
                {
                    if (!graphics.Get_Print_Mode() ||
                        ((style.Get_Name() != st_legend &&
                        style.Get_Name() != st_0) &&
                        style.Get_Name().IndexOf(st_arial_style) == -1))
                    {
                        // Because && binds tighter than ||, in EC and APP_LT modes this drops
                        // names whose first 8 characters match IDS_SVG_ID_LAYER_WINDOW, while
                        // names shorter than 8 characters are kept.
                        if (graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_EC
                            && graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_APP_LT
                            || (style.Get_Name().Length < 8
                                 || String.Compare(style.Get_Name(), 0, Constants.IDS_SVG_ID_LAYER_WINDOW, 0, 8) != 0))
                        {
                            error = style.Generate_SVG_Source(buf);
                        }
                    }
                }
            }
            // The stroke is scaled only when ARIAL_6 is not yet in the map, for example with a max
            // scale factor of 4 the factor is 0.175 × 4^0.585 ≈ 0.394, so a width of 2 becomes
            // about 0.79. If ARIAL_6 already exists, the ARIAL_5, ARIAL_4 and button styles below
            // get the unscaled width.
            if (graphics.Is_Complete_SVG())
            {
                if (!this.Get_Style_Map().ContainsKey(Constants.IDS_SVG_ID_TEXTSTYLE_ARIAL_6))
                {
                    double new_stroke = 0.175 * System.Math.Pow(System.Math.Abs(graphics.Get_Max_Scale_Factor()), 0.585);
                    original_stroke *= new_stroke;
                    buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_ID_TEXTSTYLE_ARIAL_6_FULL, original_stroke,
                        is_hebrew_or_arabic ? Constants.IDS_SVG_ID_TEXTSTYLE_RTL : String.Empty);
                    // Storing ARIAL_6 in the map means later calls skip this branch and emit
                    // ARIAL_6 through the loop above instead.
                    error = Add_Style_To_Map(graphics, Constants.IDS_SVG_ID_TEXTSTYLE_ARIAL_6, original_stroke, 6);
                }
                // The error here comes either from adding ARIAL_6 or from the last style generated
                // in the loop.
                if (error != Constants.NO_ERROR)
                {
                    return error;
                }
                // The ARIAL_5 and ARIAL_4 rules are only appended as text and are never added to
                // the map.
                buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_ID_TEXTSTYLE_ARIAL_5_FULL, original_stroke,
                    is_hebrew_or_arabic ? Constants.IDS_SVG_ID_TEXTSTYLE_RTL : String.Empty);
                buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_ID_TEXTSTYLE_ARIAL_4_FULL, original_stroke,
                    is_hebrew_or_arabic ? Constants.IDS_SVG_ID_TEXTSTYLE_RTL : String.Empty);
                string button_frag;

                // The older button text fragment is used only for Web_SVG builds that include the
                // header but not the footer.
                if (graphics.Is_Complete_SVG() && graphics.Get_BuildType() == BuildType.Web_SVG
                    && !graphics.Get_Include_QUALARA_Footer()
                    && graphics.Get_Include_QUALARA_Header())
                {
                    button_frag = graphics.Get_Has_Wide_Buttons() ? Constants.IDS_SVG_ID_TEXTSTYLE_BUTTON_WIDE_ON_OLD : Constants.IDS_SVG_ID_TEXTSTYLE_BUTTON_ON_OLD;
                }
                else
                {
                    button_frag = graphics.Get_Has_Wide_Buttons() ? Constants.IDS_SVG_ID_TEXTSTYLE_BUTTON_WIDE_ON : Constants.IDS_SVG_ID_TEXTSTYLE_BUTTON_ON;
                }
                buf.AppendFormat(CultureInfo.InvariantCulture, button_frag, original_stroke);
                buf.AppendFormat(CultureInfo.InvariantCulture, graphics.Get_Has_Wide_Buttons() ? Constants.IDS_SVG_ID_TEXTSTYLE_BUTTON_WIDE_OFF : Constants.IDS_SVG_ID_TEXTSTYLE_BUTTON_OFF, original_stroke);

                buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_ID_FILLSTYLE_BUTTON_ON, graphics.Get_Button_On_Color());
                buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_ID_FILLSTYLE_BUTTON_ON_DZ, graphics.Get_Button_On_DZ_Color());
                buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_ID_FILLSTYLE_BUTTON_OFF, graphics.Get_Button_Off_Color());
                // The header and footer color is passed as both format arguments.
                buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_ID_FILLSTYLE_HEADER_FOOTER, graphics.Get_HeaderFooter_Color(), graphics.Get_HeaderFooter_Color());
                buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_ID_FILLSTYLE_HEADER_GRAY, graphics.Get_Button_Off_Color());
            }
            // This rule is always written, and the dark-mode rules come after it, so with equal
            // selectors the later dark values win in the CSS cascade.
            buf.Append(".componentMenuButton {stroke:black;fill:black; stroke-width:0.01px}\n");
            if (graphics.Get_Use_Dark_Mode())
            {
                buf.Append(".layerCHASSISBODY, .layerROOF, .layerBODYSIDE, .layerBODYROOF, .layerSIDE { stroke: white; }\n");
                buf.Append(".layerGENERALBODY { stroke: white; fill: white; }\n");
                buf.Append(".fillstyleButtonOn, .fillstyleButtonOff, .fillstyleButtonOnDZ, .fillstyleButtonOffDZ { stroke: white }\n");
                buf.Append(".fillstyleButtonOff { fill: #2a2d3f }\n");
                buf.Append(".textstyleButtonOff { stroke: white; fill: white }\n");
                buf.Append(".layerATTRIBUTEBORDER { stroke: white; }\n");
                buf.Append(".textstyleARIAL6, .textstyleARIAL8, .textstyleARIAL10 { stroke: white; fill: white }\n");
                buf.Append(".fillstyleHeaderGray { fill: #1B1D26; }\n");
                buf.Append(".componentMenuButton{fill:#AAA;stroke:#AAA}\n");
            }
            buf.Append("g[id*=\"-cap-\"] > text { cursor: default; -ms-user-select: none; user-select: none; }\n");
            buf.Append(Constants.IDS_SVG_STYLE_SHEET_END);
            // In complete SVG mode any error has already been returned above. Otherwise an error
            // from the last style's generation is returned only here, after the closing text has
            // been appended.
            return error;
        }


        /// <summary>
        /// Only clears the map, so calling it on a loaded sheet discards every style.
        /// </summary>
        internal int Init_Default_Values()
        {
            m_style_map.Clear();
            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Returns the live map rather than a copy, so changes made by callers change this sheet.
        /// </summary>
        public IDictionary<string, CSVGStyle> Get_Style_Map()
        {
            return m_style_map;
        }

        /// <summary>
        /// Keys the style by its own name and reports a duplicate as an error code instead of
        /// letting Add throw.
        /// </summary>
        private int Add_Style(CSVGStyle new_style)
        {
            if (new_style == null)
            {
                return Errors.CSVGSSAS_OBJECT_NULL;
            }
            if (m_style_map.ContainsKey(new_style.Get_Name()))
            {
                return Errors.CSVGSSAS_DUPLICATE_FOUND;
            }
            m_style_map.Add(new_style.Get_Name(), new_style);
            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Returns NO_ERROR without changes when the name is already present. Otherwise it builds a
        /// black Arial style owned by the style sheet, with a dash array of a single 0, and adds it
        /// through Add_Style.
        /// </summary>
        private int Add_Style_To_Map(CSVGGraphics graphics, string name, double stroke_width, double font_size)
        {
            IDictionary<string, CSVGStyle> style_map = this.Get_Style_Map();
            if (style_map == null)
            {
                return Errors.CSVGSSASTM_MAP_OBJECT_NULL;
            }
            if (style_map.ContainsKey(name))
            {
                return Constants.NO_ERROR;
            }
            CSVGStyle new_style = new CSVGStyle(graphics);
            new_style.Set_Name(name);
            new_style.Set_Owner_Type(SVGShape.STYLESHEET);
            new_style.Set_Stroke_Width(stroke_width);
            new_style.Set_Stroke_Color((Int32)CSVGStyle.Color_Types.QUALARA_COLOR_BLACK);
            new_style.Set_Fill_Color((Int32)CSVGStyle.Color_Types.QUALARA_COLOR_BLACK);
            new_style.Set_Stroke_DashArray(new List<Double> { 0 });
            new_style.Set_Font_Family("Arial");
            new_style.Set_Font_Size(font_size);
            return Add_Style(new_style);
        }
    }
}
