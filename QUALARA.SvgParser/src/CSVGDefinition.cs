/*
 * Holds the SVG definitions block: symbols keyed by id, plus a separate list giving the order in
 * which they are emitted. Binary reading and writing handle the base shape data, then the symbols,
 * then the ordered id list. SVG generation writes the base opening and then emits symbols in list
 * order, with the current print and product mode dropping some of them by id substring. EC mode
 * then adds hatch patterns, and a complete SVG adds menu button and frame symbols before the
 * closing tag. The frame helpers compute an x origin from the orientation, the whitespace and the
 * footer shift, and fill fixed format templates with it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QUALARA.SvgParser
{
    /// <summary>
    /// The map alone decides which symbols are stored, written and searched for classes. The order
    /// list decides which of them are emitted as SVG and in what order.
    /// </summary>
    public class CSVGDefinition : CSVGShape
    {
        /// <summary>
        /// Uses ordinal string comparison, so iteration (used by writing and by Get_All_Classes)
        /// runs in ordinal id order, not insertion order.
        /// </summary>
        private SortedDictionary<string, CSVGSymbol> m_symbol_map;
        /// <summary>
        /// Symbol ids in emission order. Generate_SVG_Source requires its count to equal the map's
        /// count and each id to be a key in the map.
        /// </summary>
        private List<string> m_symbol_order;

        internal CSVGDefinition(CSVGGraphics graphics)
        : base(
              graphics,
              SVGShape.DEFINITION)
        {
            m_symbol_map = new SortedDictionary<string, CSVGSymbol>(StringComparer.Ordinal);
            // 20 is only a starting capacity; the list grows as ids are added.
            m_symbol_order = new List<string>(20);
            m_style.Set_Owner_Type(m_type);
        }

        internal override int Read_MultiPlatform_File(
            BinaryReader infile,
            int schema_version, bool translate)
        {
            if (infile == null)
            {
                return Errors.CSVGDRMPF_OBJECT_NULL_0;
            }

            int err_code = base.Read_MultiPlatform_File(
                    infile, schema_version, translate);
            if (err_code != Constants.NO_ERROR)
            {
                return err_code;
            }

            // After the base data the stream holds a symbol count, that many symbols, then an id
            // count and that many ids. A count of zero leaves the map empty.
            int symbol_map_count = infile.ReadInt32();
            // The map is cleared only after the base read succeeds, so a failed base read leaves
            // the earlier symbols in place.
            m_symbol_map.Clear();
            for (int i = 0; i < symbol_map_count; i++)
            {
                CSVGSymbol shape = new CSVGSymbol(m_graphics);
                err_code = shape.Read_MultiPlatform_File(
                        infile, schema_version, translate);
                if (err_code != Constants.NO_ERROR)
                {
                    return err_code;
                }

                // Symbols are keyed by the id they carry. SortedDictionary.Add throws
                // ArgumentException if two symbols in the stream share an id.
                m_symbol_map.Add(shape.Get_Id(), shape);
            }

            symbol_map_count = infile.ReadInt32();
            // The order list is read on its own. Nothing here compares its ids with the symbols
            // just read; Generate_SVG_Source does that later.
            m_symbol_order.Clear();
            for (int s = 0; s < symbol_map_count; s++)
            {
                string sym = infile.ReadQualaraString();
                m_symbol_order.Add(sym);
            }

            return Constants.NO_ERROR;
        }

        internal override void Write_MultiPlatform_File(
            BinaryWriter outfile,
            int schema_version)
        {
            base.Write_MultiPlatform_File(outfile, schema_version);
            outfile.Write(m_symbol_map.Count);
            // Symbols are written in ordinal key order, not emission order. The emission order
            // travels separately in the id list written next.
            foreach (CSVGSymbol item in m_symbol_map.Values)
            {
                item.Write_MultiPlatform_File(outfile, schema_version);
            }

            outfile.Write(m_symbol_order.Count);
            foreach (string item in m_symbol_order)
            {
                outfile.WriteQualaraString(item);
            }
        }

        internal override int Generate_SVG_Source(
            StringBuilder buf,
            bool omit_name = false,
            bool omit_id = false,
            bool omit_class = false,
            CSVGStyle parent_style = null)
        {
            // An empty map produces no output at all, not even the opening, and still counts as
            // success.
            if (m_symbol_map.Count <= 0)
            {
                return Constants.NO_ERROR;
            }

            // Only buf is passed, so the base writes its opening with its own default omit flags
            // and no parent style, whatever the caller supplied.
            int err_code = base.Generate_SVG_Source(buf);
            if (err_code != Constants.NO_ERROR)
            {
                return err_code;
            }

            buf.Append(Constants.IDS_SVG_SELECTOR_END);

            // If this check fails, the opening and the selector end are already in buf, and the
            // caller receives the error with that text left in place.
            if (m_symbol_map.Count != m_symbol_order.Count)
            {
                return Errors.CSVGDGSVGS_GROUP_ORDER_ERROR;
            }

            // Symbols are emitted in list order. An id missing from the map stops generation with
            // GROUP_NOT_FOUND.
            foreach (string id in m_symbol_order)
            {
                CSVGSymbol sym
                    = null;
                if (!(m_symbol_map.TryGetValue(id, out sym)))
                {
                    return Errors.CSVGGGSVGSG_GROUP_NOT_FOUND;
                }

                string sym_id = sym.Get_Id();

                // In print mode or EC mode, ids containing the button, legend, border or title
                // markers are skipped. The match is a substring anywhere in the id, so an id such
                // as "x-sym-TITLE2" is also skipped.
                if ((m_graphics.Get_Print_Mode()
                     || m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_EC)
                     && (sym_id.IndexOf("sym-BUT") != -1
                             || sym_id.IndexOf("sym-LEGEND") != -1
                             || sym_id.IndexOf("sym-BORDER") != -1
                             || sym_id.IndexOf("sym-TITLE") != -1))
                {
                    continue;
                }

                // LITE, ADV_LITE and EC share one skip list that includes SENSOR. APP_LT uses a
                // similar list that drops sym-WIN instead of SENSOR. For example, "sym-SENSOR1" is
                // skipped in LITE but emitted in APP_LT.
                if (m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_LITE
                     || m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_LITE
                     || m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_EC)
                {
                    if (sym_id.IndexOf("sym-ROLLBAR") != -1
                     || sym_id.IndexOf("sym-XENON") != -1
                     || sym_id.IndexOf("sym-UNLOCK") != -1
                     || sym_id.IndexOf("STEERINGCOLUMN") != -1
                     || sym_id.IndexOf("TRUCKSTECOLUMN") != -1
                     || sym_id.IndexOf("SENSOR") != -1)
                    {
                        continue;
                    }

                    // Among these three modes, window symbols are dropped only in EC; LITE and
                    // ADV_LITE still emit them.
                    if (sym_id.IndexOf("sym-WIN") != -1)
                    {
                        if (m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_EC)
                        {
                            continue;
                        }
                    }
                }
                else if (m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_APP_LT)
                {
                    if (sym_id.IndexOf("sym-ROLLBAR") != -1
                     || sym_id.IndexOf("sym-XENON") != -1
                     || sym_id.IndexOf("sym-UNLOCK") != -1
                     || sym_id.IndexOf("STEERINGCOLUMN") != -1
                     || sym_id.IndexOf("TRUCKSTECOLUMN") != -1
                     || sym_id.IndexOf("sym-WIN") != -1)
                    {
                        continue;
                    }
                }

                // Each kept symbol is written with no omit flags and no parent style. The first
                // failing symbol stops generation.
                err_code = sym.Generate_SVG_Source(
                        buf, false, false, false, null);
                if (err_code != Constants.NO_ERROR)
                {
                    return err_code;
                }
            }

            // EC mode adds four optional hatch definitions after the symbols. Each template is
            // filled with the same hatch pattern text using invariant culture.
            if (m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_EC)
            {
                buf.AppendFormat(CultureInfo.InvariantCulture,
                         Constants.IDS_SVG_DEF_HATCH_AIRBAG_OPTIONAL,
                         Constants.IDS_SVG_DEF_HATCH_PATTERN);
                buf.AppendFormat(CultureInfo.InvariantCulture,
                         Constants.IDS_SVG_DEF_HATCH_ELECTRO_OPTIONAL,
                         Constants.IDS_SVG_DEF_HATCH_PATTERN);
                buf.AppendFormat(CultureInfo.InvariantCulture,
                         Constants.IDS_SVG_DEF_HATCH_BELTPRET_OPTIONAL,
                         Constants.IDS_SVG_DEF_HATCH_PATTERN);
                buf.AppendFormat(CultureInfo.InvariantCulture,
                         Constants.IDS_SVG_DEF_HATCH_MISC_OPTIONAL,
                         Constants.IDS_SVG_DEF_HATCH_PATTERN);
            }

            // Frames are added only for a complete SVG. The menu button is always added. The
            // header, footer, full header and compact header frames follow only when this
            // definition's parent is the main group.
            if (m_graphics.Is_Complete_SVG())
            {
                // Menu Button
                err_code = Generate_SVG_QUALARAMenu_Button(buf);
                if (err_code != Constants.NO_ERROR)
                {
                    return err_code;
                }

                if (m_parent_type == SVGShape.MAIN_GROUP)
                {
                    if (m_graphics.Get_Include_QUALARA_Header())
                    {
                        err_code = Generate_SVG_QUALARAHeader_Frame(buf);
                    }

                    // When the header is not included, err_code still holds the menu button's
                    // NO_ERROR, so this check passes.
                    if (err_code != Constants.NO_ERROR)
                    {
                        return err_code;
                    }

                    if (m_graphics.Get_Include_QUALARA_Footer())
                    {
                        err_code = Generate_SVG_QUALARAFooter_Frame(buf);
                        if (err_code != Constants.NO_ERROR)
                        {
                            return err_code;
                        }
                    }

                    // The full and compact header frames are emitted whatever the header and
                    // footer flags say.
                    err_code = Generate_SVG_QUALARAFullHeader_Frame(buf);
                    if (err_code != Constants.NO_ERROR)
                    {
                        return err_code;
                    }

                    err_code = Generate_SVG_QUALARACompactHeader_Frame(buf);
                    if (err_code != Constants.NO_ERROR)
                    {
                        return err_code;
                    }
                }
            }

            // The closing tag is appended only on success; every early return above leaves it out.
            buf.Append(Constants.IDS_SVG_DEFINITION_END);
            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Writes the header frame with four x values: two at 289.5 and two at 292.0, each shifted
        /// by x_origin. Unlike the other frames, horizontal orientation starts from the whitespace
        /// x rather than the footer shift. For example, a whitespace x of 10 in horizontal
        /// orientation gives 299.5, 302.0, 302.0, 299.5.
        /// </summary>
        internal int Generate_SVG_QUALARAHeader_Frame(StringBuilder buf)
        {
            if (buf == null)
            {
                return Errors.CSVGDGSCRSHB_OBJECT_NULL;
            }

            double x_origin = m_graphics.Get_WhiteSpace().m_x;

            // In vertical orientation the frame also moves right past both menu button widths and
            // their two margins.
            if (m_graphics.Get_Orientation() == SVG_Orientation.VERTICAL)
            {
                x_origin += (Constants.SVG_QUALARA_MENU_BUTTON_WIDTH
                                + Constants.SVG_QUALARA_COMPONENT_MENU_BUTTON_WIDTH
                                + (2.0 * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN));
            }

            buf.AppendFormat(CultureInfo.InvariantCulture,
                     Constants.IDS_SVG_XML_CRSHEADER_FRAME_SYMBOL,
                     289.5 + x_origin,
                     292.0 + x_origin,
                     292.0 + x_origin,
                     289.5 + x_origin);

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// In vertical orientation the origin is the whitespace x plus both menu button widths and
        /// two margins. Otherwise it is minus twice the footer shift x: a shift of 5 gives an
        /// origin of -10, and width arguments of VEHICLE_GRAPH_WIDTH - 9.5.
        /// </summary>
        internal int Generate_SVG_QUALARAFooter_Frame(StringBuilder buf)
        {
            if (buf == null)
            {
                return Errors.CSVGDGSVGFF_OBJECT_NULL;
            }

            double x_origin = 0.0;
            if (m_graphics.Get_Orientation() == SVG_Orientation.VERTICAL)
            {
                x_origin = m_graphics.Get_WhiteSpace().m_x
                      + Constants.SVG_QUALARA_MENU_BUTTON_WIDTH
                      + Constants.SVG_QUALARA_COMPONENT_MENU_BUTTON_WIDTH
                      + (2.0 * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN);
            }
            else
            {
                x_origin = (-2.0) * m_graphics.Get_QUALARAFooter_Shift().m_x;
            }

            // The template receives the shifted width twice and the footer height twice.
            buf.AppendFormat(CultureInfo.InvariantCulture,
                     Constants.IDS_SVG_XML_CRSFOOTER_FRAME_SYMBOL,
                     Constants.VEHICLE_GRAPH_WIDTH + x_origin + 0.5,
                     Constants.VEHICLE_GRAPH_WIDTH + x_origin + 0.5,
                     Constants.SVG_QUALARA_FOOTER_HEIGHT,
                     Constants.SVG_QUALARA_FOOTER_HEIGHT);

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Uses the same origin rule as the footer frame, with the compact header height in place
        /// of the footer height.
        /// </summary>
        internal int Generate_SVG_QUALARACompactHeader_Frame(StringBuilder buf)
        {
            if (buf == null)
            {
                return Errors.CSVGDGSVGCHF_OBJECT_NULL;
            }

            double x_origin = 0.0;
            if (m_graphics.Get_Orientation() == SVG_Orientation.VERTICAL)
            {
                x_origin = m_graphics.Get_WhiteSpace().m_x
                      + Constants.SVG_QUALARA_MENU_BUTTON_WIDTH
                      + Constants.SVG_QUALARA_COMPONENT_MENU_BUTTON_WIDTH
                      + (2.0 * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN);
            }
            else
            {
                x_origin = (-2.0) * m_graphics.Get_QUALARAFooter_Shift().m_x;
            }

            buf.AppendFormat(CultureInfo.InvariantCulture,
                     Constants.IDS_SVG_XML_CRSCOMPACTHEADER_FRAME_SYMBOL,
                     Constants.VEHICLE_GRAPH_WIDTH + x_origin + 0.5,
                     Constants.VEHICLE_GRAPH_WIDTH + x_origin + 0.5,
                     Constants.SVG_QUALARA_COMPACT_HEADER_HEIGHT,
                     Constants.SVG_QUALARA_COMPACT_HEADER_HEIGHT);

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Uses the same origin rule as the footer frame, but passes only the shifted width, twice.
        /// </summary>
        internal int Generate_SVG_QUALARAFullHeader_Frame(StringBuilder buf)
        {
            if (buf == null)
            {
                return Errors.CSVGDGSVGFHF_OBJECT_NULL;
            }

            double x_origin = 0.0;
            if (m_graphics.Get_Orientation() == SVG_Orientation.VERTICAL)
            {
                x_origin = m_graphics.Get_WhiteSpace().m_x
                      + Constants.SVG_QUALARA_MENU_BUTTON_WIDTH
                      + Constants.SVG_QUALARA_COMPONENT_MENU_BUTTON_WIDTH
                      + (2.0 * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN);
            }
            else
            {
                x_origin = (-2.0) * m_graphics.Get_QUALARAFooter_Shift().m_x;
            }

            buf.AppendFormat(CultureInfo.InvariantCulture,
                     Constants.IDS_SVG_XML_CRSFULLHEADER_FRAME_SYMBOL,
                     Constants.VEHICLE_GRAPH_WIDTH + x_origin + 0.5,
                     Constants.VEHICLE_GRAPH_WIDTH + x_origin + 0.5);

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Appends one of two fixed menu button symbols, choosing the wide one when the graphics
        /// object reports wide buttons. Nothing is formatted.
        /// </summary>
        internal int Generate_SVG_QUALARAMenu_Button(StringBuilder buf)
        {
            if (buf == null)
            {
                return Errors.CSVGDGSCRSMB_OBJECT_NULL;
            }

            if (m_graphics.Get_Has_Wide_Buttons())
            {
                buf.Append(Constants.IDS_SVG_XML_CRSMENU_BUTTON_SYMBOL_WIDE);
            }
            else
            {
                buf.Append(Constants.IDS_SVG_XML_CRSMENU_BUTTON_SYMBOL);
            }

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Clears only the map. m_symbol_order keeps its ids, so it must be emptied or refilled to
        /// match before generation can emit anything.
        /// </summary>
        internal int Init_Symbol_Map()
        {
            m_symbol_map.Clear();
            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Getters and Setters
        /// </summary>
        /// <returns>symbol_map</returns>
        public IDictionary<string, CSVGSymbol> Get_Symbol_Map()
        {
            // Returns the live map, not a copy. Callers that add or remove symbols must keep
            // m_symbol_order in step, or generation fails its count check.
            return m_symbol_map;
        }

        public List<string> Get_Symbol_Order()
        {
            // Returns the live list; its order is the emission order used by Generate_SVG_Source.
            return m_symbol_order;
        }

        internal override int Init_Default_Values()
        {
            // Base defaults are set first, and the map is cleared only if that succeeds.
            int err_code = base.Init_Default_Values();
            if (err_code != Constants.NO_ERROR)
            {
                return err_code;
            }

            return Init_Symbol_Map();
        }

        internal override int Format_SVG_Attributes(
             ref string format_str,
            bool omit_name = false,
             bool omit_id = false,
             bool omit_class = false,
            CSVGStyle parent_style = null)
        {
            // Only format_str reaches the base. The omit flags and parent style given here are not
            // forwarded, so the base applies its defaults, and nothing definition-specific is
            // added.
            return base.Format_SVG_Attributes(ref format_str);
        }

        public override List<string> Get_All_Classes()
        {
            // Returns the classes of every symbol in ordinal id order, then this definition's own
            // class. Duplicates are kept, and symbols that generation would skip are still
            // included.
            return m_symbol_map.SelectMany(x => x.Value.Get_All_Classes())
                    .Concat(new List<string> { m_class })
                    .ToList();
        }

        /// <summary>
        /// Each code is the definition error base plus a fixed offset from 0 to 49.
        /// </summary>
        internal static class Errors
        {
            public static int CSVGDISM_OBJECT_NULL
            {
                get { return Constants.CSVGDefinition_Error_Base; }
            }

            public static int CSVGDRMPF_OBJECT_NULL_0
            {
                get { return Constants.CSVGDefinition_Error_Base + 1; }
            }

            public static int CSVGSGPOS_OBJECT_NULL
            {
                get { return Constants.CSVGDefinition_Error_Base + 2; }
            }

            public static int CSVGSGPOS_OBJECT_NULL2
            {
                get { return Constants.CSVGDefinition_Error_Base + 3; }
            }

            public static int CSVGSGPOS_PARENT_NOT_FOUND
            {
                get { return Constants.CSVGDefinition_Error_Base + 4; }
            }

            public static int CSVGDRSO_OBJECT_NULL
            {
                get { return Constants.CSVGDefinition_Error_Base + 5; }
            }

            public static int CSVGDRSO_OBJECT_NULL2
            {
                get { return Constants.CSVGDefinition_Error_Base + 6; }
            }

            public static int CSVGDISIOA_NAME_EXISTS
            {
                get { return Constants.CSVGDefinition_Error_Base + 7; }
            }

            public static int CSVGSSSPIOA_INVALID_INDEX
            {
                get { return Constants.CSVGDefinition_Error_Base + 8; }
            }

            public static int CSVGDASO_OBJECT_NULL
            {
                get { return Constants.CSVGDefinition_Error_Base + 9; }
            }

            public static int CSVGDASO_DUPLICATE_FOUND
            {
                get { return Constants.CSVGDefinition_Error_Base + 10; }
            }

            public static int CSVGDASO_DUPLICATE_FOUND_2
            {
                get { return Constants.CSVGDefinition_Error_Base + 11; }
            }

            public static int CSVGSRSO_OBJECT_NULL
            {
                get { return Constants.CSVGDefinition_Error_Base + 12; }
            }

            public static int CSVGSRGO_OBJECT_NULL
            {
                get { return Constants.CSVGDefinition_Error_Base + 13; }
            }

            public static int CSVGSRRO_OBJECT_NULL
            {
                get { return Constants.CSVGDefinition_Error_Base + 14; }
            }

            public static int CSVGDRCFS_INCORRECT_INPUT
            {
                get { return Constants.CSVGDefinition_Error_Base + 15; }
            }

            public static int CSVGDRCFS_OBJECT_NULL
            {
                get { return Constants.CSVGDefinition_Error_Base + 16; }
            }

            public static int CSVGDRMPF_OBJECT_NULL_1
            {
                get { return Constants.CSVGDefinition_Error_Base + 17; }
            }

            public static int CSVGDRMPF_FILE_READ_ERROR
            {
                get { return Constants.CSVGDefinition_Error_Base + 18; }
            }

            public static int CSVGDGSVGS_BUFFER_OVERFLOW
            {
                get { return Constants.CSVGDefinition_Error_Base + 19; }
            }

            public static int CSVGDGSVGS_GROUP_ORDER_ERROR
            {
                get { return Constants.CSVGDefinition_Error_Base + 20; }
            }

            public static int CSVGGGSVGSG_GROUP_NOT_FOUND
            {
                get { return Constants.CSVGDefinition_Error_Base + 21; }
            }

            public static int CSVGDGSVGS_OBJECT_NULL2
            {
                get { return Constants.CSVGDefinition_Error_Base + 22; }
            }

            public static int CSVGDGSVGS_BUFFER_OVERFLOW_2
            {
                get { return Constants.CSVGDefinition_Error_Base + 23; }
            }

            public static int CSVGDGSVGS_BUFFER_OVERFLOW_3
            {
                get { return Constants.CSVGDefinition_Error_Base + 24; }
            }

            public static int CSVGDGSVGS_BUFFER_OVERFLOW_4
            {
                get { return Constants.CSVGDefinition_Error_Base + 25; }
            }

            public static int CSVGDGSVGS_BUFFER_OVERFLOW_5
            {
                get { return Constants.CSVGDefinition_Error_Base + 26; }
            }

            public static int CSVGDGSVGS_BUFFER_OVERFLOW_6
            {
                get { return Constants.CSVGDefinition_Error_Base + 27; }
            }

            public static int CSVGDGSVGS_BUFFER_OVERFLOW_7
            {
                get { return Constants.CSVGDefinition_Error_Base + 28; }
            }

            public static int CSVGDGSVGS_BUFFER_OVERFLOW_8
            {
                get { return Constants.CSVGDefinition_Error_Base + 29; }
            }

            public static int CSVGDGSVGS_BUFFER_OVERFLOW_9
            {
                get { return Constants.CSVGDefinition_Error_Base + 30; }
            }

            public static int CSVGDGSVGS_BUFFER_OVERFLOW2
            {
                get { return Constants.CSVGDefinition_Error_Base + 31; }
            }

            public static int CSVGDRMPF_FILE_READ_ERROR_2
            {
                get { return Constants.CSVGDefinition_Error_Base + 32; }
            }

            public static int CSVGDRMPF_FILE_READ_ERROR_3
            {
                get { return Constants.CSVGDefinition_Error_Base + 33; }
            }

            public static int CSVGDRMPF_FILE_READ_ERROR_4
            {
                get { return Constants.CSVGDefinition_Error_Base + 34; }
            }

            public static int CSVGDRMPF_KEY_LEN_ERROR
            {
                get { return Constants.CSVGDefinition_Error_Base + 35; }
            }

            public static int CSVGDGSCRSHB_OBJECT_NULL
            {
                get { return Constants.CSVGDefinition_Error_Base + 36; }
            }

            public static int CSVGDGSCRSHB_BUFFER_OVERFLOW
            {
                get { return Constants.CSVGDefinition_Error_Base + 37; }
            }

            public static int CSVGDGSCRSHB_BUFFER_OVERFLOW2
            {
                get { return Constants.CSVGDefinition_Error_Base + 38; }
            }

            public static int CSVGDGSCRSMB_OBJECT_NULL
            {
                get { return Constants.CSVGDefinition_Error_Base + 39; }
            }

            public static int CSVGDGSCRSMB_BUFFER_OVERFLOW
            {
                get { return Constants.CSVGDefinition_Error_Base + 40; }
            }

            public static int CSVGDGSVGFF_OBJECT_NULL
            {
                get { return Constants.CSVGDefinition_Error_Base + 41; }
            }

            public static int CSVGDGSVGFF_BUFFER_OVERFLOW
            {
                get { return Constants.CSVGDefinition_Error_Base + 42; }
            }

            public static int CSVGDGSVGFF_BUFFER_OVERFLOW2
            {
                get { return Constants.CSVGDefinition_Error_Base + 43; }
            }

            public static int CSVGDGSVGFHF_OBJECT_NULL
            {
                get { return Constants.CSVGDefinition_Error_Base + 44; }
            }

            public static int CSVGDGSVGFHF_BUFFER_OVERFLOW
            {
                get { return Constants.CSVGDefinition_Error_Base + 45; }
            }

            public static int CSVGDGSVGFHF_BUFFER_OVERFLOW2
            {
                get { return Constants.CSVGDefinition_Error_Base + 46; }
            }

            public static int CSVGDGSVGCHF_OBJECT_NULL
            {
                get { return Constants.CSVGDefinition_Error_Base + 47; }
            }

            public static int CSVGDGSVGCHF_BUFFER_OVERFLOW
            {
                get { return Constants.CSVGDefinition_Error_Base + 48; }
            }

            public static int CSVGDGSVGCHF_BUFFER_OVERFLOW2
            {
                get { return Constants.CSVGDefinition_Error_Base + 49; }
            }
        }
    }
}
