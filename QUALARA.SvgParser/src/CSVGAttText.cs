/*
 * Holds the multi-line text of one SVG attribute-text shape in one list per locale. It reads and
 * writes those lists in a binary stream, where the fields present depend on the schema version. It
 * then renders the text as SVG markup, with per-locale position and style adjustments.
 * Get_Att_Text picks a locale's list, falling back to the ENU list, and can filter it through the
 * inherited Check_Text_Line flags. Format_SVG_Attributes changes the transform, class and style
 * before the base formatting. It then writes the saved translation back, appends location, lines
 * and closing tag, and hands multi-line text to Add_Lines, which places each line at a computed x
 * and y.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace QUALARA.SvgParser
{
    /*
        This class contains all attributes and functionality of the SVG component attribute text.
    */
    public class CSVGAttText : CSVGText
    {
        /// <summary>
        /// These twenty lists are allocated empty in the constructor and replaced wholesale by
        /// Read_MultiPlatform_File and Set_Att_Text_ENU, so code that holds a list from a getter
        /// may end up holding a list the object no longer uses.
        /// </summary>
        private List<string> m_att_text_nld; // for NLD one entry per text line
        private List<string> m_att_text_enu; // for ENU one entry per text line
        private List<string> m_att_text_ger; // for GER one entry per text line
        private List<string> m_att_text_fra; // for FRA one entry per text line
        private List<string> m_att_text_esp; // for ESP one entry per text line
        private List<string> m_att_text_por; // for POR one entry per text line
        private List<string> m_att_text_ita; // for ITA one entry per text line
        private List<string> m_att_text_pol; // for POL one entry per text line
        private List<string> m_att_text_cze; // for CZE one entry per text line
        private List<string> m_att_text_swe; // for SWE one entry per text line
        private List<string> m_att_text_dan; // for DAN one entry per text line
        private List<string> m_att_text_nor; // for NOR one entry per text line
        private List<string> m_att_text_fin; // for FIN one entry per text line
        private List<string> m_att_text_hun; // for HUN one entry per text line
        private List<string> m_att_text_hrv; // for HRV one entry per text line
        private List<string> m_att_text_heb; // for HEB one entry per text line
        private List<string> m_att_text_slv; // for SLV one entry per text line
        private List<string> m_att_text_rus; // for RUS one entry per text line
        private List<string> m_att_text_ara; // for ARA one entry per text line
        private List<string> m_att_text_ukr; // for UKR one entry per text line
        /// <summary>
        /// Appended after the single-string text in Format_SVG_Attributes unless that text already
        /// ends with it; it is not used when the per-line lists have entries.
        /// </summary>
        private string m_optional_string;
        /// <summary>
        /// The same offset is added to every line's x, so it shifts all lines sideways by one
        /// amount rather than accumulating per line.
        /// </summary>
        private double m_dx_value; // Value used to add to the x double for each new line in the text
        /// <summary>
        /// Multiplied by the line's index in Add_Lines, so with loc_y 10 and dy 12 the third
        /// rendered line lands at 10 + 2 * 12 = 34.
        /// </summary>
        private double m_dy_value; // Value used to add to the y double for each new line in the text

        /// <summary>
        /// Starts dx and dy at their constant defaults and every list empty, so Get_Att_Text and
        /// Add_Lines see zero lines rather than null until text is read or set.
        /// </summary>
        public CSVGAttText(CSVGGraphics graphics) : base(graphics, SVGShape.ATT_TEXT)
        {
            m_dx_value = Constants.SVG_DEFAULT_ATT_TEXT_DX_VALUE;
            m_dy_value = Constants.SVG_DEFAULT_ATT_TEXT_DY_VALUE;
            m_att_text_nld = new List<string>();
            m_att_text_enu = new List<string>();
            m_att_text_ger = new List<string>();
            m_att_text_fra = new List<string>();
            m_att_text_esp = new List<string>();
            m_att_text_por = new List<string>();
            m_att_text_ita = new List<string>();
            m_att_text_pol = new List<string>();
            m_att_text_cze = new List<string>();
            m_att_text_swe = new List<string>();
            m_att_text_dan = new List<string>();
            m_att_text_nor = new List<string>();
            m_att_text_fin = new List<string>();
            m_att_text_hun = new List<string>();
            m_att_text_hrv = new List<string>();
            m_att_text_heb = new List<string>();
            m_att_text_slv = new List<string>();
            m_att_text_rus = new List<string>();
            m_att_text_ara = new List<string>();
            m_att_text_ukr = new List<string>();
            m_optional_string = string.Empty;
        }

        internal double Get_DX_Value()
        {
            return m_dx_value;
        }

        internal void Set_DX_Value(double val)
        {
            m_dx_value = val;
        }

        internal double Get_DY_Value()
        {
            return m_dy_value;
        }

        internal void Set_DY_Value(double val)
        {
            m_dy_value = val;
        }

        /// <summary>
        /// These getters return the stored list itself, not a copy, so a caller that adds or
        /// removes entries changes the text this object writes and renders.
        /// </summary>
        internal List<string> Get_Att_Text_NLD()
        {
            return m_att_text_nld;
        }

        internal List<string> Get_Att_Text_ENU()
        {
            return m_att_text_enu;
        }

        internal List<string> Get_Att_Text_GER()
        {
            return m_att_text_ger;
        }

        internal List<string> Get_Att_Text_FRA()
        {
            return m_att_text_fra;
        }

        internal List<string> Get_Att_Text_ESP()
        {
            return m_att_text_esp;
        }

        internal List<string> Get_Att_Text_POR()
        {
            return m_att_text_por;
        }

        internal List<string> Get_Att_Text_ITA()
        {
            return m_att_text_ita;
        }

        internal List<string> Get_Att_Text_POL()
        {
            return m_att_text_pol;
        }

        internal List<string> Get_Att_Text_CZE()
        {
            return m_att_text_cze;
        }

        internal List<string> Get_Att_Text_SWE()
        {
            return m_att_text_swe;
        }

        internal List<string> Get_Att_Text_DAN()
        {
            return m_att_text_dan;
        }

        internal List<string> Get_Att_Text_NOR()
        {
            return m_att_text_nor;
        }

        internal List<string> Get_Att_Text_FIN()
        {
            return m_att_text_fin;
        }

        internal List<string> Get_Att_Text_HUN()
        {
            return m_att_text_hun;
        }

        internal List<string> Get_Att_Text_HRV()
        {
            return m_att_text_hrv;
        }

        internal List<string> Get_Att_Text_HEB()
        {
            return m_att_text_heb;
        }

        internal List<string> Get_Att_Text_SLV()
        {
            return m_att_text_slv;
        }

        internal List<string> Get_Att_Text_RUS()
        {
            return m_att_text_rus;
        }

        internal List<string> Get_Att_Text_ARA()
        {
            return m_att_text_ara;
        }

        internal List<string> Get_Att_Text_UKR()
        {
            return m_att_text_ukr;
        }

        /// <summary>
        /// Keeps the caller's list by reference; later changes the caller makes to it show up here,
        /// and passing null leaves Get_Att_Text to fail on its AddRange for the default locale.
        /// </summary>
        public void Set_Att_Text_ENU(List<string> text)
        {
            m_att_text_enu = text;
        }

        /// <summary>
        /// With filter false the result is a fresh copy of the chosen locale's list; with filter
        /// true a second list is built that keeps only content lines whose field is active, per the
        /// flags Check_Text_Line sets.
        /// </summary>
        public List<string> Get_Att_Text(QUALARALocale locale, bool filter)
        {
            // Copying into temp means the caller never gets a stored list back from this method,
            // so editing the result cannot change the object.
            List<string> temp = new List<string>();

            switch (locale)
            {
                case QUALARALocale.LOC_NLD:
                    {
                        temp.AddRange(m_att_text_nld);
                        break;
                    }
                case QUALARALocale.LOC_GER:
                    {
                        temp.AddRange(m_att_text_ger);
                        break;
                    }
                case QUALARALocale.LOC_FRA:
                    {
                        temp.AddRange(m_att_text_fra);
                        break;
                    }
                case QUALARALocale.LOC_ESP:
                    {
                        temp.AddRange(m_att_text_esp);
                        break;
                    }
                case QUALARALocale.LOC_POR:
                    {
                        temp.AddRange(m_att_text_por);
                        break;
                    }
                case QUALARALocale.LOC_ITA:
                    {
                        temp.AddRange(m_att_text_ita);
                        break;
                    }
                case QUALARALocale.LOC_POL:
                    {
                        temp.AddRange(m_att_text_pol);
                        break;
                    }
                case QUALARALocale.LOC_CZE:
                    {
                        temp.AddRange(m_att_text_cze);
                        break;
                    }
                case QUALARALocale.LOC_SWE:
                    {
                        temp.AddRange(m_att_text_swe);
                        break;
                    }
                case QUALARALocale.LOC_DAN:
                    {
                        temp.AddRange(m_att_text_dan);
                        break;
                    }
                case QUALARALocale.LOC_NOR:
                    {
                        temp.AddRange(m_att_text_nor);
                        break;
                    }
                case QUALARALocale.LOC_FIN:
                    {
                        temp.AddRange(m_att_text_fin);
                        break;
                    }
                case QUALARALocale.LOC_HUN:
                    {
                        temp.AddRange(m_att_text_hun);
                        break;
                    }
                case QUALARALocale.LOC_HRV:
                    {
                        temp.AddRange(m_att_text_hrv);
                        break;
                    }
                case QUALARALocale.LOC_HEB:
                    {
                        temp.AddRange(m_att_text_heb);
                        break;
                    }
                case QUALARALocale.LOC_SLV:
                    {
                        temp.AddRange(m_att_text_slv);
                        break;
                    }
                case QUALARALocale.LOC_RUS:
                    {
                        temp.AddRange(m_att_text_rus);
                        break;
                    }
                case QUALARALocale.LOC_ARA:
                    {
                        temp.AddRange(m_att_text_ara);
                        break;
                    }
                case QUALARALocale.LOC_UKR:
                    {
                        temp.AddRange(m_att_text_ukr);
                        break;
                    }
                // LOC_ENU and any locale without its own case land here and get the ENU lines.
                default:
                    {
                        temp.AddRange(m_att_text_enu);
                        break;
                    }
            }

            // The flags are walked in the same way as in Add_Lines, so the filtered list matches
            // the lines Add_Lines emits when nothing fails.
            if (filter)
            {
                List<string> result = new List<string>();
                // Starting at -1 with a pre-increment in the loop test makes the first index
                // checked 0.
                int i = -1;
                bool found_description = false;
                // field_active starts true, so lines before any description line are kept;
                // Check_Text_Line may turn it off for later lines.
                bool field_active = true;
                bool on_off = false;

                while ((++i) < (temp.Count))
                {
                    string the_text = temp[i];

                    // Empty and single-space lines are dropped before Check_Text_Line sees them,
                    // so they never change the flags.
                    if (the_text == string.Empty || the_text == " ")
                    {
                        continue;
                    }

                    // A line that Check_Text_Line rejects is skipped here, while Add_Lines stops
                    // all output on the same error.
                    if (Check_Text_Line(ref the_text, ref found_description, ref field_active, ref on_off) != Constants.NO_ERROR)
                    {
                        continue;
                    }
                    // A description line is never kept itself; when Check_Text_Line also set
                    // on_off, the field becomes active again for the lines after it.
                    if (found_description)
                    {
                        if (on_off)
                        {
                            field_active = true;
                            on_off = false;
                        }
                        found_description = false;
                        continue;
                    }
                    else
                    {
                        // While a field is inactive its lines are dropped until a later
                        // description line with on_off turns it back on.
                        if (!field_active)
                        {
                            continue;
                        }
                        result.Add(the_text);
                    }
                }
                return result;
            }
            else
            {
                return temp;
            }
        }

        internal void Set_Optional_String(string optional_string)
        {
            m_optional_string = optional_string;
        }

        internal string Get_Optional_String()
        {
            return m_optional_string;
        }

        /// <summary>
        /// Expands each source line through the per-string overload for one locale. Lines for which
        /// that overload returns null are left out. Each returned string is split on the new-line
        /// marker, so one source entry can yield several lines, and the result can have more or
        /// fewer entries than the input.
        /// </summary>
        private List<string> Process_Text_Markers(List<string> original_text, QUALARALocale locale)
        {
            List<string> text = new List<string>(original_text.Count);
            int i;

            for (i = 0; i < original_text.Count; i++)
            {
                string marker_text = Process_Text_Markers(original_text[i], locale, false);

                if (marker_text != null)
                {
                    // StringSplitOptions.None keeps empty pieces, so two markers in a row give an
                    // empty line, which the later rendering and filtering skip.
                    text.AddRange(marker_text.Split(new string[] { Constants.IDS_SVG_COMPONENT_TEXT_NEW_LINE }, StringSplitOptions.None));
                }
            }
            return text;
        }

        /// <summary>
        /// The read order must match Write_MultiPlatform_File field for field: base data, dx, dy,
        /// NLD, ENU, GER through RUS, then ARA from schema 7 and UKR from schema 8. When translate
        /// is set and the stream has ENU text but no NLD text, every locale list is rebuilt from
        /// the ENU text.
        /// </summary>
        internal override int Read_MultiPlatform_File(BinaryReader infile, int schema_version, bool translate)
        {
            // The null check comes before the base read so nothing is consumed or changed on a
            // null reader.
            if (infile == null)
            {
                return CSVGAttText.Errors.CSVGATRMPF_OBJECT_NULL;
            }

            // Any base error returns at once, leaving dx, dy and every list as they were before
            // the call.
            int result = base.Read_MultiPlatform_File(infile, schema_version, translate);

            if (result != Constants.NO_ERROR)
            {
                return result;
            }

            // Both doubles are read before any list, matching the two writes at the start of the
            // writer's own fields.
            m_dx_value = infile.ReadDouble();
            m_dy_value = infile.ReadDouble();
            m_att_text_nld = infile.ReadQualaraStringArray();
            m_att_text_enu = infile.ReadQualaraStringArray();

            // Older streams lack the ARA and UKR lists, so they get copies of the ENU text: below
            // schema 7 both are copied, and at schema 7 only UKR is. For example schema 6 copies
            // both, and schema 7 copies UKR but reads ARA below.
            if (schema_version < 7)
            {
                m_att_text_ara = new List<string>(m_att_text_enu);
                m_att_text_ukr = new List<string>(m_att_text_enu);
            }
            else if (schema_version < 8)
            {
                m_att_text_ukr = new List<string>(m_att_text_enu);
            }

            // These sixteen lists follow ENU in every schema version, so their order here is fixed
            // regardless of schema.
            m_att_text_ger = infile.ReadQualaraStringArray();
            m_att_text_fra = infile.ReadQualaraStringArray();
            m_att_text_esp = infile.ReadQualaraStringArray();
            m_att_text_por = infile.ReadQualaraStringArray();
            m_att_text_ita = infile.ReadQualaraStringArray();
            m_att_text_pol = infile.ReadQualaraStringArray();
            m_att_text_cze = infile.ReadQualaraStringArray();
            m_att_text_swe = infile.ReadQualaraStringArray();
            m_att_text_dan = infile.ReadQualaraStringArray();
            m_att_text_nor = infile.ReadQualaraStringArray();
            m_att_text_fin = infile.ReadQualaraStringArray();
            m_att_text_hun = infile.ReadQualaraStringArray();
            m_att_text_hrv = infile.ReadQualaraStringArray();
            m_att_text_heb = infile.ReadQualaraStringArray();
            m_att_text_slv = infile.ReadQualaraStringArray();
            m_att_text_rus = infile.ReadQualaraStringArray();

            // ARA and UKR come last in the stream, after RUS, which is why they are read only
            // after all the other locales.
            if (schema_version >= 7)
            {
                m_att_text_ara = infile.ReadQualaraStringArray();
            }
            if (schema_version >= 8)
            {
                m_att_text_ukr = infile.ReadQualaraStringArray();
            }

            // Rebuilding needs ENU source text and runs only when translate is requested and NLD
            // came back empty; with NLD present, the stored per-locale lists are kept as read.
            if (m_att_text_enu.Count > 0)
            {
                if (translate && m_att_text_nld.Count == 0)
                {
                    // orig keeps the unexpanded ENU lines so the ENU list itself can be replaced
                    // first and every other locale still expands from the same source.
                    List<string> orig = m_att_text_enu;
                    m_att_text_enu = Process_Text_Markers(orig, QUALARALocale.LOC_ENU);
                    m_att_text_nld = Process_Text_Markers(orig, QUALARALocale.LOC_NLD) ?? new List<string>();
                    m_att_text_ger = Process_Text_Markers(orig, QUALARALocale.LOC_GER) ?? new List<string>();
                    m_att_text_fra = Process_Text_Markers(orig, QUALARALocale.LOC_FRA) ?? new List<string>();
                    m_att_text_esp = Process_Text_Markers(orig, QUALARALocale.LOC_ESP) ?? new List<string>();
                    m_att_text_por = Process_Text_Markers(orig, QUALARALocale.LOC_POR) ?? new List<string>();
                    m_att_text_ita = Process_Text_Markers(orig, QUALARALocale.LOC_ITA) ?? new List<string>();
                    m_att_text_pol = Process_Text_Markers(orig, QUALARALocale.LOC_POL) ?? new List<string>();
                    m_att_text_cze = Process_Text_Markers(orig, QUALARALocale.LOC_CZE) ?? new List<string>();
                    m_att_text_swe = Process_Text_Markers(orig, QUALARALocale.LOC_SWE) ?? new List<string>();
                    m_att_text_dan = Process_Text_Markers(orig, QUALARALocale.LOC_DAN) ?? new List<string>();
                    m_att_text_nor = Process_Text_Markers(orig, QUALARALocale.LOC_NOR) ?? new List<string>();
                    m_att_text_fin = Process_Text_Markers(orig, QUALARALocale.LOC_FIN) ?? new List<string>();
                    m_att_text_hun = Process_Text_Markers(orig, QUALARALocale.LOC_HUN) ?? new List<string>();
                    m_att_text_hrv = Process_Text_Markers(orig, QUALARALocale.LOC_HRV) ?? new List<string>();
                    m_att_text_heb = Process_Text_Markers(orig, QUALARALocale.LOC_HEB) ?? new List<string>();
                    m_att_text_slv = Process_Text_Markers(orig, QUALARALocale.LOC_SLV) ?? new List<string>();
                    m_att_text_rus = Process_Text_Markers(orig, QUALARALocale.LOC_RUS) ?? new List<string>();
                    m_att_text_ara = Process_Text_Markers(orig, QUALARALocale.LOC_ARA) ?? new List<string>();
                    m_att_text_ukr = Process_Text_Markers(orig, QUALARALocale.LOC_UKR) ?? new List<string>();
                }
            }
            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Writes in exactly the order Read_MultiPlatform_File reads, so adding a field means
        /// changing both at the same place and under the same schema check.
        /// </summary>
        internal override void Write_MultiPlatform_File(BinaryWriter outfile, int schema_version)
        {
            // Base data goes first because the reader hands the stream to the base reader before
            // reading dx and dy.
            base.Write_MultiPlatform_File(outfile, schema_version);
            outfile.Write(m_dx_value);
            outfile.Write(m_dy_value);
            outfile.WriteQualaraString(m_att_text_nld);
            outfile.WriteQualaraString(m_att_text_enu);

            outfile.WriteQualaraString(m_att_text_ger);
            outfile.WriteQualaraString(m_att_text_fra);
            outfile.WriteQualaraString(m_att_text_esp);
            outfile.WriteQualaraString(m_att_text_por);
            outfile.WriteQualaraString(m_att_text_ita);
            outfile.WriteQualaraString(m_att_text_pol);
            outfile.WriteQualaraString(m_att_text_cze);
            outfile.WriteQualaraString(m_att_text_swe);
            outfile.WriteQualaraString(m_att_text_dan);
            outfile.WriteQualaraString(m_att_text_nor);
            outfile.WriteQualaraString(m_att_text_fin);
            outfile.WriteQualaraString(m_att_text_hun);
            outfile.WriteQualaraString(m_att_text_hrv);
            outfile.WriteQualaraString(m_att_text_heb);
            outfile.WriteQualaraString(m_att_text_slv);
            outfile.WriteQualaraString(m_att_text_rus);
            
            // ARA and UKR are left out for schemas below 7 and 8; the reader then fills them from
            // ENU, so text in those two lists is lost when writing an older schema.
            if (schema_version >= 7)
            {
                outfile.WriteQualaraString(m_att_text_ara);
            }
            if (schema_version >= 8)
            {
                outfile.WriteQualaraString(m_att_text_ukr);
            }
        }

        /// <summary>
        /// Shifts the transform and changes class and style for chosen ids and locales, then
        /// formats the shape's own attributes. It writes the saved translation back for the HEB,
        /// ARA and RUS cases, appends x and y, closes the opening tag and adds either the lines or
        /// the single text. In HEB and ARA an AW info text becomes a group that holds one text
        /// element per line. The class and style changes stay on the object after the call.
        /// </summary>
        internal override int Format_SVG_Attributes(ref string format_str, bool omit_name = false, bool omit_id = false, bool omit_class = false, CSVGStyle parent_style = null)
        {
            // translation holds the transform's x and y as read before a shift, so the blocks
            // after base formatting can write them back; in cases with no shift it stays a new,
            // unused value.
            TRANSLATE translation = new TRANSLATE();
            string aw_start = string.Empty;
            QUALARALocale my_locale = m_graphics.Get_QUALARA_Locale();
            // The locale picks the shift: HEB and ARA move text right by large amounts, RUS moves
            // button captions and legend names slightly left, and other locales move legend items
            // slightly right in the listed modes.
            switch (my_locale)
            {
                // HEB and ARA share this case; the id prefix picks the shift, and only the first
                // matching branch applies.
                case QUALARALocale.LOC_HEB:
                case QUALARALocale.LOC_ARA:
                    {
                        //adjust titles
                        if (m_id.StartsWith("grp-AW-btn1-cap") ||
                            m_id.StartsWith("grp-AW-btn2-cap") ||
                            m_id.StartsWith("grp-AW-btn3-cap") ||
                            m_id.StartsWith("grp-AW-btn4-cap"))
                        {
                            // Button captions 1 to 4 move right by 31.52; the same four prefixes
                            // are checked again after formatting to write the old translation
                            // back.
                            translation = m_transform.Get_Translation();
                            m_transform.Set_Translation(translation.m_x + 31.52, translation.m_y);
                        }
                        else if (m_id.StartsWith("grp-AW-titel") ||
                            m_id.StartsWith("grp-LEGEND-titel") ||
                            m_id.StartsWith("grp-AW-info"))
                        {
                            translation = m_transform.Get_Translation();
                            m_transform.Set_Translation(translation.m_x + 277, translation.m_y);
                        }
                        else if (m_id.StartsWith("grp-LEGEND-item") &&
                            m_id.EndsWith("name"))
                        {
                            // The exact x of 18 picks the larger shift: a legend name at x 18
                            // moves by 266, any other x by 260.5.
                            if (Get_Loc_X() == 18)
                            {
                                translation = m_transform.Get_Translation();
                                m_transform.Set_Translation(translation.m_x + 266, translation.m_y);
                            }
                            else
                            {
                                translation = m_transform.Get_Translation();
                                m_transform.Set_Translation(translation.m_x + 260.5, translation.m_y);
                            }
                        }
                        else if (m_id.StartsWith("grp-LEGEND-item") &&
                            m_id.EndsWith("desc"))
                        {
                            translation = m_transform.Get_Translation();
                            m_transform.Set_Translation(translation.m_x + 132, translation.m_y);
                        }

                        break;
                    }
                // RUS shifts only button captions whose ENU text starts with "link" and legend
                // names; other ids pass through unchanged.
                case QUALARALocale.LOC_RUS:
                    {
                        if (m_id.StartsWith("grp-AW-btn1-cap") ||
                            m_id.StartsWith("grp-AW-btn2-cap") ||
                            m_id.StartsWith("grp-AW-btn3-cap") ||
                            m_id.StartsWith("grp-AW-btn4-cap"))
                        {
                            // The check uses the ENU text even in the RUS locale, so the shift
                            // depends on the English caption and not the translated one.
                            if (this.Get_Text_ENU().StartsWith("link"))
                            {
                                translation = m_transform.Get_Translation();
                                m_transform.Set_Translation(translation.m_x - 3, translation.m_y);
                            }
                        }

                        if (m_id.StartsWith("grp-LEGEND-item") &&
                            m_id.EndsWith("name"))
                        {
                            if (Get_Loc_X() == 18)
                            {
                                translation = m_transform.Get_Translation();
                                // A legend name at x 18 moves left by 1.5 and any other x by 1,
                                // the mirror of the shifts in the default case below.
                                m_transform.Set_Translation(translation.m_x - 1.5, translation.m_y);
                            }
                            else
                            {
                                translation = m_transform.Get_Translation();
                                m_transform.Set_Translation(translation.m_x - 1, translation.m_y);
                            }
                        }
                        break;
                    }
                default:
                    {
                        // This Dutch word swap is written into m_txt_nld itself, so it persists
                        // after formatting and later reads of the NLD text see it.
                        if (m_graphics.Get_QUALARA_Locale() == QUALARALocale.LOC_NLD)
                        {
                            if (m_id.StartsWith("grp-LEGEND-item") && m_id.EndsWith("desc"))
                            {
                                m_txt_nld = m_txt_nld.Replace("komponenten", "componenten");
                            }
                        }

                        // In these five modes legend names move right by 1.5 at x 18 or by 1
                        // elsewhere, and legend descriptions by 1; unlike the HEB, ARA and RUS
                        // shifts these are not written back after formatting.
                        if (m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_APP_LT ||
                            m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_SVG_APP ||
                            m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_SVG_APP_BASIC ||
                            m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_SVG_APP_RSA ||
                            m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_SVG_APP_AS)
                        {
                            //adjust legend items
                            if (m_id.StartsWith("grp-LEGEND-item") && m_id.EndsWith("name"))
                            {
                                if (Get_Loc_X() == 18)
                                {
                                    translation = m_transform.Get_Translation();
                                    m_transform.Set_Translation(translation.m_x + 1.5, translation.m_y);
                                }
                                else
                                {
                                    translation = m_transform.Get_Translation();
                                    m_transform.Set_Translation(translation.m_x + 1, translation.m_y);
                                }
                            }
                            if (m_id.StartsWith("grp-LEGEND-item") && m_id.EndsWith("desc"))
                            {
                                translation = m_transform.Get_Translation();
                                m_transform.Set_Translation(translation.m_x + 1, translation.m_y);
                            }
                        }
                        break;
                    }
            }

            // The three complete-SVG blocks run in this order and test the class before each
            // change. A title turned from ARIAL10 into ARIAL8 here is not then turned into ARIAL6
            // below, because "grp-LEGEND-titel" does not start with "grp-LEGEND-item".
            if (m_graphics.Is_Complete_SVG())
            {
                if (m_id.StartsWith("grp-AW-titel") || m_id.StartsWith("grp-LEGEND-titel"))
                {
                    if (m_class == "textstyleARIAL10")
                    {
                        m_class = "textstyleARIAL8";
                        m_style.Set_Font_Size(8);
                        m_style.Set_Stroke_Color(136);
                        m_style.Set_Fill_Color(136);
                        // Since the class is now ARIAL8, a second call does not match ARIAL10
                        // again, so the 1 added to y and the 2 added to the translation happen at
                        // most once per object.
                        m_loc_y = m_loc_y + 1;
                        TRANSLATE title_translation = m_transform.Get_Translation();
                        m_transform.Set_Translation(title_translation.m_x, title_translation.m_y + 2);
                        // Keeps the saved translation in step with the 2 just added, so the HEB
                        // and ARA write-back after formatting keeps the lowered y; for example a
                        // saved y of 40 is written back as 42.
                        translation.m_y = translation.m_y + 2;
                    }
                }
            }

            // Info texts and legend items in ARIAL8 become ARIAL6 with size 6 and colour value 7,
            // and this class change persists.
            if (m_graphics.Is_Complete_SVG())
            {
                if (m_id.StartsWith("grp-AW-info") || m_id.StartsWith("grp-LEGEND-item"))
                {
                    if (m_class == "textstyleARIAL8")
                    {
                        m_class = "textstyleARIAL6";
                        m_style.Set_Font_Size(6);
                        m_style.Set_Stroke_Color(7);
                        m_style.Set_Fill_Color(7);
                    }
                }
            }

            // Button text in ARIAL8 keeps its class and only takes colour value 136 for stroke and
            // fill.
            if (m_graphics.Is_Complete_SVG())
            {
                if (m_id.StartsWith("grp-AW-btn1") || m_id.StartsWith("grp-AW-btn2") || m_id.StartsWith("grp-AW-btn3") || m_id.StartsWith("grp-AW-btn4"))
                {
                    if (m_class == "textstyleARIAL8")
                    {
                        m_style.Set_Stroke_Color(136);
                        m_style.Set_Fill_Color(136);
                    }
                }
            }

            // Outside complete SVG, info text in ARIAL8 only shrinks to size 6; the class name
            // stays ARIAL8.
            if (!m_graphics.Is_Complete_SVG() && (m_id.StartsWith("grp-AW-info") && m_class == "textstyleARIAL8"))
            {
                m_style.Set_Font_Size(6);
            }

            // The base output must come first because the HEB and ARA step below edits the tag and
            // class text it produced.
            int res = Format_SVG_Attributes_From_Shape(ref format_str, omit_name, omit_id, omit_class, parent_style);

            if (res != Constants.NO_ERROR)
            {
                return res;
            }

            // ARA and H Languages - requires group around each info text for directionality
            my_locale = m_graphics.Get_QUALARA_Locale();

            // In Hebrew and Arabic, each info text is wrapped in a group instead of a text
            // element: the opening tag is renamed and its class attribute is removed. The class
            // name taken out with aw_start is passed to Add_Lines below.
            if (my_locale == QUALARALocale.LOC_HEB || my_locale == QUALARALocale.LOC_ARA)
            {
                // Renaming "<text " to "<g " makes the outer element a group, and its class is
                // moved off it. Add_Lines then gets m_class and writes one styled text element per
                // line inside the group instead of tspans.
                if (m_id.StartsWith("grp-AW-info"))
                {
                    // modify original text value pair to reference a group
                    int pos = format_str.IndexOf("<text ");

                    if (pos != -1)
                    {
                        // Replace changes every "<text " in format_str, not only the first.
                        format_str = format_str.Replace("<text ", "<g ");
                    }

                    // get class name                    
                    int offset = format_str.IndexOf("class=\"textstyle");

                    if (offset != -1)
                    {
                        // offset + 16 is the index just past "class=\"textstyle", which has 16
                        // characters, so the search finds the quote that closes the class value.
                        pos = format_str.IndexOf('"', offset + 16);

                        if (pos != -1)
                        {
                            // The length reaches one character past the closing quote. For
                            // `class="textstyleARIAL8" id=` it takes `class="textstyleARIAL8" `
                            // together with its trailing space. A non-empty aw_start is what later
                            // tells Add_Lines to use the per-line style.
                            aw_start = format_str.Substring(offset, pos - offset + 2);

                            // remove class name
                            pos = format_str.IndexOf(aw_start);

                            if (pos != -1)
                            {
                                // Replace removes every copy of that class text in format_str.
                                format_str = format_str.Replace(aw_start, string.Empty);
                            }
                        }
                    } 
                }
            }

            my_locale = m_graphics.Get_QUALARA_Locale();

            // Writes translation's x and y into the transform for the same id groups shifted
            // before base formatting; translation was read from the transform before those shifts.
            if (my_locale == QUALARALocale.LOC_HEB || my_locale == QUALARALocale.LOC_ARA)
            {
                if (m_id.StartsWith("grp-AW-btn1-cap") ||
                    m_id.StartsWith("grp-AW-btn2-cap") ||
                    m_id.StartsWith("grp-AW-btn3-cap") ||
                    m_id.StartsWith("grp-AW-btn4-cap"))
                {
                    m_transform.Set_Translation(translation.m_x, translation.m_y);
                }
                else if (m_id.StartsWith("grp-AW-titel") ||
                    m_id.StartsWith("grp-LEGEND-titel") ||
                    m_id.StartsWith("grp-AW-info"))
                {
                    m_transform.Set_Translation(translation.m_x, translation.m_y);
                }
                else if (m_id.StartsWith("grp-LEGEND-item") &&
                    m_id.EndsWith("name"))
                {
                    m_transform.Set_Translation(translation.m_x, translation.m_y);
                }
                else if (m_id.StartsWith("grp-LEGEND-item") &&
                    m_id.EndsWith("desc"))
                {
                    m_transform.Set_Translation(translation.m_x, translation.m_y);
                }
            }

            // RUS writes back only the cases it shifted: "link" button captions and legend names.
            if (my_locale == QUALARALocale.LOC_RUS)
            {
                if (m_id.StartsWith("grp-AW-btn1-cap") ||
                    m_id.StartsWith("grp-AW-btn2-cap") ||
                    m_id.StartsWith("grp-AW-btn3-cap") ||
                    m_id.StartsWith("grp-AW-btn4-cap"))
                {
                    if (this.Get_Text_ENU().StartsWith("link"))
                    {
                        m_transform.Set_Translation(translation.m_x, translation.m_y);
                    }
                }

                if (m_id.StartsWith("grp-LEGEND-item") && m_id.EndsWith("name"))
                {
                    m_transform.Set_Translation(translation.m_x, translation.m_y);
                }
            }

            my_locale = m_graphics.Get_QUALARA_Locale();

            // A grouped HEB or ARA info text gets no x and y on the group, because each inner text
            // element in Add_Lines carries its own position.
            if (my_locale == QUALARALocale.LOC_HEB || my_locale == QUALARALocale.LOC_ARA)
            {
                if (!m_id.StartsWith("grp-AW-info"))
                {
                    format_str = format_str + String.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_X_Y_LOCATION, m_loc_x, m_loc_y);
                }
            }
            else
            {
                format_str = format_str + String.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_X_Y_LOCATION, m_loc_x, m_loc_y);
            }

            // For titles and legend items the opening tag is closed with a plain ">"; all other
            // ids use the selector-end constant.
            if (m_id.StartsWith("grp-AW-titel") ||
                m_id.StartsWith("grp-LEGEND-titel") ||
                m_id.StartsWith("grp-LEGEND-item"))
            {
                format_str = format_str + ">";
            }
            else
            {
                format_str = format_str + Constants.IDS_SVG_SELECTOR_END;
            }

            // The per-line lists win whenever the current locale has any entry, even if every
            // entry would be skipped, and m_optional_string is then never added.
            if (Get_Att_Text(m_graphics.Get_QUALARA_Locale(), false).Count > 0)
            {
                // m_class is passed only when aw_start was filled, which happens just for HEB or
                // ARA info text; in all other cases the empty string makes Add_Lines emit tspans.
                res = Add_Lines(ref format_str, Get_Att_Text(m_graphics.Get_QUALARA_Locale(), false), aw_start.Length > 0 ? m_class : string.Empty);
            }
            else
            {
                // Without per-line text the single text for the locale is used, after its special
                // characters are formatted; on a formatting error the text is not added but the
                // closing tag still is.
                string text = Get_Text(m_graphics.Get_QUALARA_Locale());
                res = Format_Special_Characters(ref text);
                if (res == Constants.NO_ERROR)
                {
                    format_str = format_str + text;
                    // The suffix is added once and skipped when the text already ends with it, so
                    // text that already has the suffix does not get it twice.
                    if (!string.IsNullOrEmpty(m_optional_string))
                    {
                        if (!text.EndsWith(m_optional_string))
                        {
                            format_str = format_str + m_optional_string;
                        }
                    }
                }
            }
            
            my_locale = m_graphics.Get_QUALARA_Locale();

            // The closing tag must match the opening one: the renamed group for HEB and ARA info
            // text, a text end for everything else.
            if (my_locale == QUALARALocale.LOC_HEB || my_locale == QUALARALocale.LOC_ARA)
            {
                if (m_id.StartsWith("grp-AW-info"))
                {
                    format_str = format_str + Constants.IDS_SVG_GROUP_END;
                }
                else
                {
                    format_str = format_str + Constants.IDS_SVG_TEXT_END;
                }
            }
            else
            {
                format_str = format_str + Constants.IDS_SVG_TEXT_END;
            }

            return res;
        }

        /// <summary>
        /// Appends one positioned element per rendered line, a tspan by default or a text element
        /// carrying aw_info_style when one is given. It stops and returns the first error from
        /// character formatting or Check_Text_Line, leaving the lines already appended in
        /// format_str. Description lines and lines of inactive fields produce no output.
        /// </summary>
        private int Add_Lines(ref string format_str, List<string> the_lines, string aw_info_style = "")
        {
            int i = -1;
            // error counts rendered lines for the tspan y: it goes up for every entry and down
            // again for description and inactive lines, so only those two kinds close the gap.
            int error = -1;
            bool found_description = false;
            bool field_active = true;
            bool on_off = false;

            while ((++i) < the_lines.Count)
            {
                ++error;

                string the_text = the_lines[i];
                // Special characters are formatted before the empty test, so the blank check and
                // Check_Text_Line both see the formatted text.
                int res = Format_Special_Characters(ref the_text);

                if (res != Constants.NO_ERROR)
                    return res;

                // Blank lines still advance error, so they leave a vertical gap: for ["A", "",
                // "B"] A is at loc_y and B at loc_y + 2 * dy.
                if (the_text == string.Empty || the_text == " ")
                    continue;

                res = Check_Text_Line(ref the_text, ref found_description, ref field_active, ref on_off);

                if (res != Constants.NO_ERROR)
                    return res;

                // Undoing the increment keeps the description line from taking a row; on_off then
                // turns the field back on for the lines that follow.
                if (found_description)
                {
                    --error;

                    if (on_off)
                    {
                        field_active = true;
                        on_off = false;
                    }

                    found_description = false;
                    continue;
                }

                // Inactive lines also give back their row, so the next active line takes the y
                // this one would have used.
                if (!field_active)
                {
                    --error;
                    continue;
                }
                else
                {
                    if (field_active)
                    {
                        if (aw_info_style == string.Empty)
                        {
                            // Tspan y is loc_y + error * dy: with loc_y 10, dy 12, a description
                            // line first and then text, error is 0 for the text and it sits at y
                            // 10.
                            format_str = format_str + string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_TSPAN_X_Y_TEXT,
                                m_loc_x + m_dx_value,
                                m_loc_y + error * m_dy_value,
                                the_text);
                        }
                        else
                        {
                            // This branch uses the raw index i, so skipped lines still take a row:
                            // in the same description-then-text case the text sits at 10 + 1 * 12
                            // = 22.
                            format_str = format_str + string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_TEXT_X_Y_TEXT,
                                aw_info_style,
                                m_loc_x + m_dx_value,
                                m_loc_y + (i * m_dy_value), //use i as the start, not error since the error count could already be off
                                the_text);
                        }
                    }
                }
            }
            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Error codes are fixed offsets from CSVGAttText_Error_Base, 0 through 43, so each value
        /// stays distinct only while offsets are not reused; a new code would take offset 44.
        /// </summary>
        internal static class Errors
        {
            public static int CSVGATCPPAT_INCORRECT_TYPE { get { return Constants.CSVGAttText_Error_Base; } }
            public static int CSVGATC_OBJECT_NULL { get { return Constants.CSVGAttText_Error_Base + 1; } }
            public static int CSVGATC_INCORRECT_TYPE { get { return Constants.CSVGAttText_Error_Base + 2; } }
            public static int CSVGATGPPT_OBJECT_NULL { get { return Constants.CSVGAttText_Error_Base + 3; } }
            /// <summary>
            /// Returned by Read_MultiPlatform_File when it is given a null reader.
            /// </summary>
            public static int CSVGATRMPF_OBJECT_NULL { get { return Constants.CSVGAttText_Error_Base + 4; } }
            public static int CSVGATFATB_BUFFER_OVERFLOW_2 { get { return Constants.CSVGAttText_Error_Base + 5; } }
            public static int CSVGATCPPAT_MEMORY_EXCEPTION { get { return Constants.CSVGAttText_Error_Base + 6; } }
            public static int CSVGATUPP_OBJECT_NULL { get { return Constants.CSVGAttText_Error_Base + 7; } }
            public static int CSVGATUPP_OBJECT_NULL2 { get { return Constants.CSVGAttText_Error_Base + 8; } }
            public static int CSVGATUFPP_OBJECT_NULL { get { return Constants.CSVGAttText_Error_Base + 9; } }
            public static int CSVGATUFPP_OBJECT_NULL2 { get { return Constants.CSVGAttText_Error_Base + 10; } }
            public static int CSVGATETD_INVALID_ID { get { return Constants.CSVGAttText_Error_Base + 11; } }
            public static int CSVGATETD_MEMORY_EXCEPTION { get { return Constants.CSVGAttText_Error_Base + 12; } }
            public static int CSVGATETD_QUERY_RESULT_INCORRECT { get { return Constants.CSVGAttText_Error_Base + 13; } }
            public static int CSVGATIFD_INVALID_INPUT_PARMS { get { return Constants.CSVGAttText_Error_Base + 14; } }
            public static int CSVGATRMPF_FILE_READ_ERROR { get { return Constants.CSVGAttText_Error_Base + 15; } }
            public static int CSVGATFATB_OBJECT_NULL { get { return Constants.CSVGAttText_Error_Base + 16; } }
            public static int CSVGATECTTF_OBJECT_NULL { get { return Constants.CSVGAttText_Error_Base + 17; } }
            public static int CSVGATECTTF_BUFFER_OVERFLOW { get { return Constants.CSVGAttText_Error_Base + 18; } }
            public static int CSVGATECTTF_BUFFER_OVERFLOW2 { get { return Constants.CSVGAttText_Error_Base + 19; } }
            public static int CSVGATECTTF_BUFFER_OVERFLOW3 { get { return Constants.CSVGAttText_Error_Base + 20; } }
            public static int CSVGATECTTF_BUFFER_OVERFLOW4 { get { return Constants.CSVGAttText_Error_Base + 21; } }
            public static int CSVGATECTTF_BUFFER_OVERFLOW5 { get { return Constants.CSVGAttText_Error_Base + 22; } }
            public static int CSVGATECTTF_BUFFER_OVERFLOW6 { get { return Constants.CSVGAttText_Error_Base + 23; } }
            public static int CSVGATECTTF_BUFFER_OVERFLOW7 { get { return Constants.CSVGAttText_Error_Base + 24; } }
            public static int CSVGATECTTF_BUFFER_OVERFLOW8 { get { return Constants.CSVGAttText_Error_Base + 25; } }
            public static int CSVGATECTTF_BUFFER_OVERFLOW9 { get { return Constants.CSVGAttText_Error_Base + 26; } }
            public static int CSVGATICTFB_OBJECT_NULL { get { return Constants.CSVGAttText_Error_Base + 27; } }
            public static int CSVGATICTFB_INVALID_BUFFER_POS { get { return Constants.CSVGAttText_Error_Base + 28; } }
            public static int CSVGATGATFB_MEMORY_EXCEPTION { get { return Constants.CSVGAttText_Error_Base + 29; } }
            public static int CSVGATGATFB_MEMORY_EXCEPTION2 { get { return Constants.CSVGAttText_Error_Base + 30; } }
            public static int CSVGATGATFB_OBJECT_NULL { get { return Constants.CSVGAttText_Error_Base + 31; } }
            public static int CSVGATECTTF_BUFFER_OVERFLOW10 { get { return Constants.CSVGAttText_Error_Base + 32; } }
            public static int CSVGATFATB_BUFFER_OVERFLOW { get { return Constants.CSVGAttText_Error_Base + 33; } }
            public static int CSVGATECTTD_OBJECT_NULL { get { return Constants.CSVGAttText_Error_Base + 34; } }
            public static int CSVGATICTFD_OBJECT_NULL { get { return Constants.CSVGAttText_Error_Base + 35; } }
            public static int CSVGATICTFD_QUERY_RESULT_INCORRECT { get { return Constants.CSVGAttText_Error_Base + 36; } }
            public static int CSVGATICTFD_INVALID_RESULTS { get { return Constants.CSVGAttText_Error_Base + 37; } }
            public static int CSVGATICTFD_OBJECT_NULL2 { get { return Constants.CSVGAttText_Error_Base + 38; } }
            public static int CSVGATICTFD_INVALID_RESULTS2 { get { return Constants.CSVGAttText_Error_Base + 39; } }
            public static int CSVGATS_INCORRECT_OBJ_SCHEMA { get { return Constants.CSVGAttText_Error_Base + 40; } }
            public static int CSVGATFSVGA_BUFFER_OVERFLOW { get { return Constants.CSVGAttText_Error_Base + 41; } }
            public static int CSVGATFSVGA_BUFFER_OVERFLOW_2 { get { return Constants.CSVGAttText_Error_Base + 42; } }
            public static int CSVGATAL_BUFFER_OVERFLOW { get { return Constants.CSVGAttText_Error_Base + 43; } }
        }
    }
}
