/*
 * Holds the document-level settings of an SVG drawing and writes the opening of its markup. These
 * settings are the XML version, encoding, doctype, viewport size, viewBox corners, aspect ratio,
 * white-space mode, title, description and logo name. The constructor builds both viewBox points
 * before calling Init_Default_Values, which fills any unset fields and anchors the viewBox at the
 * origin. Read_MultiPlatform_File and Write_MultiPlatform_File use one fixed field order, so a
 * change to either must be mirrored in the other. Generate_SVG_Source reads flags from the shared
 * CSVGGraphics object to decide which declarations, attributes, language code and script tag to
 * append.
 */
using System;
using System.IO;
using System.Text;
using System.Globalization;
using static System.Math;
using System.Web;

namespace QUALARA.SvgParser
{
    public class CSVGHeader
    {
        /// <summary>
        /// Fixed to HEADER and only exposed through Get_Type; nothing in this class changes it.
        /// </summary>
        private SVGShape        m_type = SVGShape.HEADER;
        private double          m_xml_version = 0.0;
        private string          m_encoding = string.Empty;
        private string          m_doc_type = string.Empty;
        private double          m_vp_width = 0.0;
        private double          m_vp_height = 0.0;
        /// <summary>
        /// Lower-left viewBox corner; Init_Default_Values and Update_Header_Viewport_Info always
        /// reset it to (0,0).
        /// </summary>
        private CSVGPoint       m_vb_low_left = null;
        /// <summary>
        /// Upper-right viewBox corner; with the lower-left at the origin its X and Y equal the
        /// viewBox width and height.
        /// </summary>
        private CSVGPoint       m_vb_up_right = null;
        private ASPECT_RATIO    m_aspect_ratio = new ASPECT_RATIO();
        private SVGSpace        m_space_handling = SVGSpace.PRESERVE;
        private string          m_title = string.Empty;
        private string          m_desc = string.Empty;
        private string          m_logo = string.Empty;
        /// <summary>
        /// Shared drawing context that supplies the mode, locale, inline and print flags and button
        /// captions used while generating the header.
        /// </summary>
        private readonly CSVGGraphics m_graphics = null;

        internal CSVGHeader(CSVGGraphics graphics)
        {
            // The points must exist before Init_Default_Values runs, because it calls Set_Point on
            // both.
            m_vb_low_left = new CSVGPoint(graphics, 0.0, 0.0);
            m_vb_up_right = new CSVGPoint(graphics, 0.0, 0.0);
            m_graphics = graphics;
            Init_Default_Values();
        }

        // ---- Public Functions ----
        internal int Init_Default_Values()
        {
            // Only non-positive sizes are replaced, so a viewport already set keeps its size; the
            // constant text is parsed with double.Parse, which uses the current culture.
            if (m_vp_width <= 0)
                m_vp_width = double.Parse(Constants.IDS_SVG_DEFAULT_VIEWPORT_WIDTH);

            if (m_vp_height <= 0)
                m_vp_height = double.Parse(Constants.IDS_SVG_DEFAULT_VIEWPORT_HEIGHT);

            // Unlike the size fields, the viewBox is always reset to match the viewport, e.g. an
            // 800 x 600 viewport gives corners (0,0) and (800,600).
            m_vb_low_left.Set_Point(0.0, 0.0);
            m_vb_up_right.Set_Point(m_vp_width, m_vp_height);

            m_aspect_ratio.Init_Attributes();

            // White-space handling is forced back to PRESERVE on every call, whatever was set
            // before.
            m_space_handling = SVGSpace.PRESERVE;

            if (m_xml_version <= 0)
                m_xml_version = 1.0;

            // Null and empty strings both count as unset and take the default constant.
            if (string.IsNullOrEmpty(m_encoding))
                m_encoding = Constants.IDS_SVG_DEFAULT_ENCODING;

            if (string.IsNullOrEmpty(m_doc_type))
                m_doc_type = Constants.IDS_SVG_DEFAULT_DOCTYPE;

            if (string.IsNullOrEmpty(m_title))
                m_title = Constants.IDS_SVG_DEFAULT_TITLE;

            if (string.IsNullOrEmpty(m_desc))
                m_desc = Constants.IDS_SVG_DEFAULT_DESCR;

            return Constants.NO_ERROR;
        }

        internal int Read_MultiPlatform_File(BinaryReader infile, int schema_version, bool translate)
        {
            // Holds each sub-read's status; the first non-NO_ERROR result ends the read early.
            int r;

            // Check parameters.
            if (infile == null)
                return Errors.CSVGHRMPF_OBJECT_NULL_0;
            // Read data
            m_xml_version = infile.ReadDouble();
            // Field order must match Write_MultiPlatform_File exactly: version, encoding, doctype,
            // viewport width and height, space mode, title, description, logo, both corners, then
            // aspect ratio.
            infile.ReadQualaraString(ref m_encoding);
            infile.ReadQualaraString(ref m_doc_type);

            m_vp_width = infile.ReadDouble();
            m_vp_height = infile.ReadDouble();
            // The stored int is cast straight to SVGSpace, and Generate_SVG_Source later uses that
            // value as an index into SVG_SPACE.
            m_space_handling = (SVGSpace)infile.ReadInt32();

            infile.ReadQualaraString(ref m_title);
            infile.ReadQualaraString(ref m_desc);
            infile.ReadQualaraString(ref m_logo);
            // Fields read above stay assigned even if a corner read fails and the method returns
            // early.
            r = m_vb_low_left.Read_MultiPlatform_File(infile, schema_version, translate);
            if (r != Constants.NO_ERROR) return r;
            r = m_vb_up_right.Read_MultiPlatform_File(infile, schema_version, translate);
            if (r != Constants.NO_ERROR) return r;
            // The aspect ratio reader takes no translate flag; its status becomes the method's
            // result.
            r = m_aspect_ratio.Read_MultiPlatform_File(infile, schema_version);

            return r;
        }

        /// <summary>
        /// Writes the same sequence that Read_MultiPlatform_File consumes; the aspect ratio writer
        /// is given no schema version.
        /// </summary>
        public void Write_MultiPlatform_File(BinaryWriter outfile, int schema_version)
        {
            outfile.Write(m_xml_version);
            outfile.WriteQualaraString(m_encoding);
            outfile.WriteQualaraString(m_doc_type);
            outfile.Write(m_vp_width);
            outfile.Write(m_vp_height);
            outfile.Write((int)m_space_handling);
            outfile.WriteQualaraString(m_title);
            outfile.WriteQualaraString(m_desc);
            outfile.WriteQualaraString(m_logo);
            m_vb_low_left.Write_MultiPlatform_File(outfile, schema_version);
            m_vb_up_right.Write_MultiPlatform_File(outfile, schema_version);
            m_aspect_ratio.Write_MultiPlatform_File(outfile);
        }

        /// <summary>
        /// Appends the XML prolog, root element attributes, title, description and optionally a
        /// script tag; returns an error only when buf is null.
        /// </summary>
        internal int Generate_SVG_Source(StringBuilder buf,
            bool omit_name = false, bool omit_id = false, bool omit_class = false)
        {
            if (buf == null)
                return Errors.CSVGHPSVGS_OBJECT_NULL;
            // Inline SVG omits both the XML declaration and the doctype.
            if (!m_graphics.Get_Inline_SVG())
            {
                buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_XML_VERSION, m_xml_version, m_encoding);
            }

            if (!m_graphics.Get_Inline_SVG())
            {
                buf.Append(m_doc_type);
            }
            buf.Append(Constants.IDS_SVG_OPEN_DOCUMENT);
            // Width and height are always emitted as 100%, not as the stored viewport size.
            buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_VIEWPORT_SIZE_PERC, "100%", "100%");
            // Emits the raw corner coordinates (x1, y1, x2, y2); with the lower-left at (0,0), as
            // both reset methods leave it, the last two are the viewBox width and height.
            buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_VIEWBOX, m_vb_low_left.Get_X(), m_vb_low_left.Get_Y(),
                m_vb_up_right.Get_X(), m_vb_up_right.Get_Y());
            // The aspect ratio and space enums are used as array indices into the name tables, so
            // their values must stay within those tables.
            buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_ASPECT_RATIO,
                GlobalDeclarations.VB_X_ALIGN[(int)(m_aspect_ratio.m_x_align)].szName,
                GlobalDeclarations.VB_Y_ALIGN[(int)(m_aspect_ratio.m_y_align)].szName,
                GlobalDeclarations.SLICE_SPEC[(int)(m_aspect_ratio.m_slice)].szName);
            buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_WHITE_SPACE,
                GlobalDeclarations.SVG_SPACE[(int)m_space_handling].szName);
            // A complete SVG gets the variant that carries a language code, a background colour
            // and all show/hide button captions.
            if (m_graphics.Is_Complete_SVG())
            {
                string loc;
                // Maps the graphics locale to its XML language code; any locale without a case,
                // including the default, falls back to the ENU code.
                switch (m_graphics.Get_QUALARA_Locale())
                {
                    case QUALARALocale.LOC_NLD:
                        loc = Constants.IDS_SVG_XML_LNG_CODE_NLD;
                        break;
                    case QUALARALocale.LOC_GER:
                        loc = Constants.IDS_SVG_XML_LNG_CODE_GER;
                        break;
                    case QUALARALocale.LOC_FRA:
                        loc = Constants.IDS_SVG_XML_LNG_CODE_FRA;
                        break;
                    case QUALARALocale.LOC_ESP:
                        loc = Constants.IDS_SVG_XML_LNG_CODE_ESP;
                        break;
                    case QUALARALocale.LOC_POR:
                        loc = Constants.IDS_SVG_XML_LNG_CODE_POR;
                        break;
                    case QUALARALocale.LOC_ITA:
                        loc = Constants.IDS_SVG_XML_LNG_CODE_ITA;
                        break;
                    case QUALARALocale.LOC_POL:
                        loc = Constants.IDS_SVG_XML_LNG_CODE_POL;
                        break;
                    case QUALARALocale.LOC_CZE:
                        loc = Constants.IDS_SVG_XML_LNG_CODE_CZE;
                        break;
                    case QUALARALocale.LOC_SWE:
                        loc = Constants.IDS_SVG_XML_LNG_CODE_SWE;
                        break;
                    case QUALARALocale.LOC_DAN:
                        loc = Constants.IDS_SVG_XML_LNG_CODE_DAN;
                        break;
                    case QUALARALocale.LOC_NOR:
                        loc = Constants.IDS_SVG_XML_LNG_CODE_NOR;
                        break;
                    case QUALARALocale.LOC_FIN:
                        loc = Constants.IDS_SVG_XML_LNG_CODE_FIN;
                        break;
                    case QUALARALocale.LOC_HUN:
                        loc = Constants.IDS_SVG_XML_LNG_CODE_HUN;
                        break;
                    case QUALARALocale.LOC_HRV:
                        loc = Constants.IDS_SVG_XML_LNG_CODE_HRV;
                        break;
                    case QUALARALocale.LOC_HEB:
                        loc = Constants.IDS_SVG_XML_LNG_CODE_HEB;
                        break;
                    case QUALARALocale.LOC_SLV:
                        loc = Constants.IDS_SVG_XML_LNG_CODE_SLV;
                        break;
                    case QUALARALocale.LOC_RUS:
                        loc = Constants.IDS_SVG_XML_LNG_CODE_RUS;
                        break;
                    case QUALARALocale.LOC_ARA:
                        loc = Constants.IDS_SVG_XML_LNG_CODE_ARA;
                        break;
                    case QUALARALocale.LOC_UKR:
                        loc = Constants.IDS_SVG_XML_LNG_CODE_UKR;
                        break;
                    default:
                        loc = Constants.IDS_SVG_XML_LNG_CODE_ENU;
                        break;
                }
                buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_XML_VERSION_NAMESPACE_LOC_ONLOAD_INITSVGVARS,
                    Constants.IDS_SVG_DEFAULT_XML_VERSION,
                    m_graphics.Get_Use_Dark_Mode() ? "#000000" : "#FFFFFF",
                    Constants.IDS_SVG_DEFAULT_XML_XLINK,
                    Constants.IDS_SVG_DEFAULT_XML_NAMESPACE,
                    loc,
                    m_graphics.Get_Show_Roof_Button_Caption(),
                    m_graphics.Get_Hide_Roof_Button_Caption(),
                    m_graphics.Get_Show_Side_Button_Caption(),
                    m_graphics.Get_Hide_Side_Button_Caption(),
                    m_graphics.Get_Show_Seat_Button_Caption(),
                    m_graphics.Get_Hide_Seat_Button_Caption(),
                    m_graphics.Get_Show_Deac_Button_Caption(),
                    m_graphics.Get_Hide_Deac_Button_Caption(),
                    m_graphics.Get_Show_Fire_Button_Caption(),
                    m_graphics.Get_Hide_Fire_Button_Caption(),
                    m_graphics.Get_Show_Water_Button_Caption(),
                    m_graphics.Get_Hide_Water_Button_Caption(),
                    m_graphics.Get_Show_Lgnd_Button_Caption(),
                    m_graphics.Get_Hide_Lgnd_Button_Caption(),
                    m_graphics.Get_Show_Recovery_Button_Caption(),
                    m_graphics.Get_Hide_Recovery_Button_Caption(),
                    m_graphics.Get_Show_Info_Button_Caption(),
                    m_graphics.Get_Hide_Info_Button_Caption());
            }
            else
            {
                // The onload variant is used only outside print mode, outside all eight SVG_APP
                // and ADV modes, and when not inline; otherwise the plain namespace variant is
                // written.
                if (!m_graphics.Get_Print_Mode() &&
                    m_graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_SVG_APP &&
                    m_graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_SVG_APP_BASIC &&
                    m_graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_SVG_APP_RSA &&
                    m_graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_SVG_APP_AS &&
                    m_graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_ADV_FULL &&
                    m_graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_ADV_BASIC &&
                    m_graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_ADV_RSA &&
                    m_graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_ADV_AS &&
                    !m_graphics.Get_Inline_SVG())
                {
                    buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_XML_VERSION_NAMESPACE_ONLOAD,
                        Constants.IDS_SVG_DEFAULT_XML_VERSION,
                        Constants.IDS_SVG_DEFAULT_XML_XLINK,
                        Constants.IDS_SVG_DEFAULT_XML_NAMESPACE,
                        Constants.IDS_SVG_ONLOAD_EVENT);
                }
                else
                {
                    buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_XML_VERSION_NAMESPACE,
                        Constants.IDS_SVG_DEFAULT_XML_VERSION,
                        Constants.IDS_SVG_DEFAULT_XML_XLINK,
                        Constants.IDS_SVG_DEFAULT_XML_NAMESPACE);
                }
            }
            buf.Append(Constants.IDS_SVG_SELECTOR_END);
            // Title and description are HTML-encoded so characters such as <, & or quotes cannot
            // break the generated markup.
            buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_TITLE, HttpUtility.HtmlEncode(m_title));
            buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_DESCR, HttpUtility.HtmlEncode(m_desc));
            if (!m_graphics.Get_Print_Mode())
            {
                // Same mode filter as the onload branch, but keyed on not being a complete SVG, so
                // the script tag is written exactly when the onload handler would need it outside
                // print mode.
                if (!m_graphics.Is_Complete_SVG() &&
                    m_graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_SVG_APP &&
                    m_graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_SVG_APP_BASIC &&
                    m_graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_SVG_APP_RSA &&
                    m_graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_SVG_APP_AS &&
                    m_graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_ADV_FULL &&
                    m_graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_ADV_BASIC &&
                    m_graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_ADV_RSA &&
                    m_graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_ADV_AS &&
                    !m_graphics.Get_Inline_SVG())
                {
                    // HTML mode refers to the script two directories up in Data; every other mode
                    // expects it beside the SVG.
                    buf.AppendFormat(CultureInfo.InvariantCulture, Constants.IDS_SVG_SCRIPT,
                        m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_HTML ? "../../Data/QUALARA.js" : "QUALARA.js");
                }
            }
            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Viewport and viewBox are set independently; e.g. a 800 x 600 viewport with a 200 x 150
        /// viewBox gives corners (0,0) and (200,150), and Get_View_Box_Width then returns 200.
        /// </summary>
        internal int Update_Header_Viewport_Info(double vp_width, double vp_height, double vb_width, double vb_height)
        {
            m_vp_width = vp_width;
            m_vp_height = vp_height;
            m_vb_low_left.Set_Point(0.0, 0.0);
            m_vb_up_right.Set_Point(vb_width, vb_height);

            return Constants.NO_ERROR;
        }

        // Accessors
        internal double Get_XML_Version() { return m_xml_version; }
        internal void Set_XML_Version(double xml_version) { m_xml_version = xml_version; }
        internal string Get_Encoding() { return m_encoding; }
        internal void Set_Encoding(string encoding) { m_encoding = encoding; }
        internal string Get_Doc_Type() { return m_doc_type; }
        internal void Set_Doc_Type(string doc_type) { m_doc_type = doc_type; }
        internal string Get_Title() { return m_title; }
        public void Set_Title(string title) { m_title = title; }
        internal string Get_Description() { return m_desc; }
        internal void Set_Description(string desc) { m_desc = desc; }
        internal double Get_View_Port_Width() { return m_vp_width; }
        internal void Set_View_Port_Width(double width) { m_vp_width = width; }
        internal double Get_View_Port_Height() { return m_vp_height; }
        internal void Set_View_Port_Height(double hgt) { m_vp_height = hgt; }
        /// <summary>
        /// Absolute difference of the corner X values, so the result does not depend on corner
        /// order, e.g. X values 10 and -5 give 15.
        /// </summary>
        internal double Get_View_Box_Width() {    return Abs(m_vb_low_left.Get_X() - m_vb_up_right.Get_X());}
        internal double Get_View_Box_Height() { return Abs(m_vb_low_left.Get_Y() - m_vb_up_right.Get_Y());}
        internal CSVGPoint Get_View_Box_Lower_Left() { return m_vb_low_left; }
        /// <summary>
        /// Stores the given object itself, so later Set_Point calls in the reset methods change the
        /// caller's point too.
        /// </summary>
        internal void Set_View_Box_Lower_Left(CSVGPoint pt) { m_vb_low_left = pt; }
        internal CSVGPoint Get_View_Box_Upper_Right() { return m_vb_up_right; }
        internal void Set_View_Box_Upper_Right(CSVGPoint pt) { m_vb_up_right = pt; }
        internal ASPECT_RATIO Get_Aspect_Ratio() { return m_aspect_ratio; }
        internal SVGSpace Get_Space_Handling() { return m_space_handling; }
        internal void Set_Space_Handling(SVGSpace val) { m_space_handling = val; }
        internal SVGShape Get_Type() { return m_type; }
        internal string Get_Logo_Name() => m_logo;
        internal void Set_Logo_Name(string str) => m_logo = str;

        // ---- Errors ----
        internal static class Errors
        {
            // Function CSVGHPSVGS, used by Genearte_SVG_Source
            public static int CSVGHPSVGS_OBJECT_NULL => Constants.CSVGHeader_Error_Base + 3;

            // Function CSVGHRMPF
            public static int CSVGHRMPF_OBJECT_NULL_0  => Constants.CSVGHeader_Error_Base + 1; ///< Object pointer is NULL
            /// <summary>
            /// Each code is the header error base plus a fixed offset; the +1 null-stream code is
            /// the only one of these that Read_MultiPlatform_File returns itself.
            /// </summary>
            public static int CSVGHRMPF_FILE_READ_ERROR  =>  Constants.CSVGHeader_Error_Base + 2;

            // Function CSVGHPSVGS
            public static int CSVGHPDH_BUFFER_OVERFLOW_1  =>  Constants.CSVGHeader_Error_Base + 4; ///< Buffer overflow
            public static int CSVGHPDH_BUFFER_OVERFLOW_2  =>  Constants.CSVGHeader_Error_Base + 5;
            public static int CSVGHPDH_BUFFER_OVERFLOW_3  =>  Constants.CSVGHeader_Error_Base + 6;
            public static int CSVGHPDH_BUFFER_OVERFLOW_4  =>  Constants.CSVGHeader_Error_Base + 7;
            public static int CSVGHPDH_BUFFER_OVERFLOW_5  =>  Constants.CSVGHeader_Error_Base + 8;
            public static int CSVGHPDH_BUFFER_OVERFLOW_6  =>  Constants.CSVGHeader_Error_Base + 9;
            public static int CSVGHPDH_BUFFER_OVERFLOW_7  =>  Constants.CSVGHeader_Error_Base + 10;
            public static int CSVGHPDH_BUFFER_OVERFLOW_8  =>  Constants.CSVGHeader_Error_Base + 11;
            public static int CSVGHPDH_BUFFER_OVERFLOW_9  =>  Constants.CSVGHeader_Error_Base + 12;
            public static int CSVGHPDH_BUFFER_OVERFLOW_10  =>  Constants.CSVGHeader_Error_Base + 13;
            public static int CSVGHPDH_BUFFER_OVERFLOW_12  =>  Constants.CSVGHeader_Error_Base + 14;
            public static int CSHGSVGIJS_BUFFER_OVERFLOW1  =>  Constants.CSVGHeader_Error_Base + 15; ///< Buffer overflow 1
            public static int CSHGSVGIJS_BUFFER_OVERFLOW2  =>  Constants.CSVGHeader_Error_Base + 16; ///< Buffer overflow 2
            public static int CSHGSVGIJS_BUFFER_OVERFLOW3  =>  Constants.CSVGHeader_Error_Base + 17; ///< Buffer overflow 3
            public static int CSHGSVGIJS_BUFFER_OVERFLOW4  =>  Constants.CSVGHeader_Error_Base + 18; ///< Buffer overflow 4
            public static int CSHGSVGIJS_BUFFER_OVERFLOW5  =>  Constants.CSVGHeader_Error_Base + 19;
            public static int CSHGSVGIJS_BUFFER_OVERFLOW6  =>  Constants.CSVGHeader_Error_Base + 20;
            public static int CSHGSVGIJS_BUFFER_OVERFLOW7  =>  Constants.CSVGHeader_Error_Base + 21;
        }
    }
}
