namespace QUALARA.SvgParser
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Web;

    /// <summary>The main class for SVG QUALARA graphics</summary>
    public class CSVGGraphics
    {
#pragma warning disable 612, 618
        /// <summary>Error Codes for object CSVGGraphics</summary>
        internal static class Errors
        {
            public static int CSVGGGNCP_OBJECT_NULL { get { return Constants.CSVGGraphics_Error_Base + 1; } }

            public static int CSVGGGNCP_OBJECT_NULL_2 { get { return Constants.CSVGGraphics_Error_Base + 2; } }

            public static int CSVGGGNCP_OBJECT_NULL_3 { get { return Constants.CSVGGraphics_Error_Base + 3; } }

            public static int CSVGGGNCP_OBJECT_NULL_4 { get { return Constants.CSVGGraphics_Error_Base + 4; } }

            public static int CSVGGGNCP_OBJECT_NULL_5 { get { return Constants.CSVGGraphics_Error_Base + 5; } }

            public static int SVGGIPB_OBJECT_NULL { get { return Constants.CSVGGraphics_Error_Base + 6; } }

            public static int CSVGGEMPF_OBJECT_NULL_0 { get { return Constants.CSVGGraphics_Error_Base + 7; } }

            /// <summary>Remove QUALARA Photo File Error: object null</summary>
            public static int CSVGGRCRSPF_OBJECT_NULL { get { return Constants.CSVGGraphics_Error_Base + 8; } }

            public static int CSVGGRCRSPF_OBJECT_NULL2 { get { return Constants.CSVGGraphics_Error_Base + 9; } }

            public static int CSVGGRCRSPF_OBJECT_NULL3 { get { return Constants.CSVGGraphics_Error_Base + 10; } }

            public static int CSVGGRMPF_FILE_READ_ERROR { get { return Constants.CSVGGraphics_Error_Base + 11; } }

            public static int CSVGGRCRSPF_OBJECT_NULL4 { get { return Constants.CSVGGraphics_Error_Base + 12; } }

            public static int CSVGGRCRSPF_OBJECT_NULL5 { get { return Constants.CSVGGraphics_Error_Base + 13; } }

            public static int CSVGGRCRSPF_OBJECT_NULL6 { get { return Constants.CSVGGraphics_Error_Base + 14; } }

            /// <summary>Generate SVG Document Error: object null</summary>
            public static int CSVGGCSVGD_OBJECT_NULL { get { return Constants.CSVGGraphics_Error_Base + 15; } }

            public static int CSVGGECRSPF_OBJECT_NULL2 { get { return Constants.CSVGGraphics_Error_Base + 16; } }

            public static int CSVGGECRSPF_OBJECT_NULL3 { get { return Constants.CSVGGraphics_Error_Base + 17; } }

            public static int CSVGGECRSPF_OBJECT_NULL4 { get { return Constants.CSVGGraphics_Error_Base + 18; } }

            public static int CSVGGECRSPF_OBJECT_NULL5 { get { return Constants.CSVGGraphics_Error_Base + 19; } }

            public static int CSVGGECRSPF_OBJECT_NULL6 { get { return Constants.CSVGGraphics_Error_Base + 20; } }

            /// <summary>QUALARAImageFile</summary>
            public static int CSVGGCFCRSP_OBJECT_NULL { get { return Constants.CSVGGraphics_Error_Base + 21; } }

            /// <summary>QUALARAImageFile</summary>
            public static int CSVGGCFCRSP_OBJECT_NULL2 { get { return Constants.CSVGGraphics_Error_Base + 22; } }

            /// <summary>QUALARAImageFile</summary>
            public static int CSVGGCFCRSP_OBJECT_NULL3 { get { return Constants.CSVGGraphics_Error_Base + 23; } }

            /// <summary>QUALARAImageFile</summary>
            public static int CSVGGCFCRSP_OBJECT_NULL4 { get { return Constants.CSVGGraphics_Error_Base + 24; } }

            /// <summary>QUALARAImageFile</summary>
            public static int CSVGGCFCRSP_OBJECT_NULL5 { get { return Constants.CSVGGraphics_Error_Base + 25; } }

            /// <summary>QUALARAImageFile</summary>
            public static int CSVGGCFCRSP_OBJECT_NULL6 { get { return Constants.CSVGGraphics_Error_Base + 26; } }

            /// <summary>UpdateReferenceAttWindowTitle</summary>
            public static int CSVGGURAWT_OBJECT_NULL { get { return Constants.CSVGGraphics_Error_Base + 27; } }

            public static int CSVGGSS_INVALID_INDEX { get { return Constants.CSVGGraphics_Error_Base + 28; } }

            public static int CSVGGURAWT_OBJECT_NULL2 { get { return Constants.CSVGGraphics_Error_Base + 29; } }

            public static int CSVGGURAWT_INVALID_NAME { get { return Constants.CSVGGraphics_Error_Base + 30; } }

            public static int CSVGGURAWT_OBJECT_NULL3 { get { return Constants.CSVGGraphics_Error_Base + 31; } }

            public static int CSVGGURAWT_OBJECT_NULL4 { get { return Constants.CSVGGraphics_Error_Base + 32; } }

            public static int CSVGGURAWT_OBJECT_NULL5 { get { return Constants.CSVGGraphics_Error_Base + 33; } }

            public static int CSVGGURAWT_OBJECT_NULL6 { get { return Constants.CSVGGraphics_Error_Base + 34; } }

            public static int CSVGGURAWT_AW_NOT_FOUND { get { return Constants.CSVGGraphics_Error_Base + 35; } }

            public static int CSVGGSDBR_UNKOWN_REGION { get { return Constants.CSVGGraphics_Error_Base + 36; } }

            public static int CSVGG_GFP_CREATE_SVG_PROP_OBJECT_ERROR { get { return Constants.CSVGGraphics_Error_Base + 37; } }

            public static int CSVGGGVFHIS_BUFFER_OVERFLOW1 { get { return Constants.CSVGGraphics_Error_Base + 38; } }

            public static int CSVGGGVFHIS_BUFFER_OVERFLOW2 { get { return Constants.CSVGGraphics_Error_Base + 39; } }

            public static int CSVGGGVFHIS_BUFFER_OVERFLOW3 { get { return Constants.CSVGGraphics_Error_Base + 40; } }

            public static int CSVGGGVFHIS_BUFFER_OVERFLOW4 { get { return Constants.CSVGGraphics_Error_Base + 41; } }

            public static int CSVGGGVFHIS_BUFFER_OVERFLOW5 { get { return Constants.CSVGGraphics_Error_Base + 42; } }

            public static int CSVGGGVFHIS_BUFFER_OVERFLOW6 { get { return Constants.CSVGGraphics_Error_Base + 43; } }

            public static int CSVGGGVFHIS_BUFFER_OVERFLOW7 { get { return Constants.CSVGGraphics_Error_Base + 44; } }

            public static int CSVGGGVFHIS_BUFFER_OVERFLOW8 { get { return Constants.CSVGGraphics_Error_Base + 45; } }

            public static int CSVGG_GFOD_OBJECT_NULL { get { return Constants.CSVGGraphics_Error_Base + 46; } }

            public static int CSVGG_GAWP_CREATE_SVG_PROP_OBJECT_ERROR { get { return Constants.CSVGGraphics_Error_Base + 47; } }

            public static int CSVGG_GAWP_CHILD_GROUP_NOT_FOUND { get { return Constants.CSVGGraphics_Error_Base + 48; } }

            /// <summary>
            /// This code has the same value as CSVGG_GAWP_CHILD_GROUP_NOT_FOUND, so the two errors
            /// cannot be told apart by number.
            /// </summary>
            public static int CSVGG_GIVT_CREATE_SVG_PROP_OBJECT_ERROR { get { return Constants.CSVGGraphics_Error_Base + 48; } }

            public static int CSVGG_GDP_CREATE_SVG_PROP_OBJECT_ERROR { get { return Constants.CSVGGraphics_Error_Base + 49; } }

            public static int CSVGG_GTFG_INVALID_INPUT { get { return Constants.CSVGGraphics_Error_Base + 50; } }

            public static int CSVGG_GTFG_OBJECT_NULL_OR_INVALID { get { return Constants.CSVGGraphics_Error_Base + 51; } }

            public static int CSVGG_GTFG_OBJECT_NULL_1 { get { return Constants.CSVGGraphics_Error_Base + 52; } }

            public static int CSVGG_GTFG_OBJECT_NULL_2 { get { return Constants.CSVGGraphics_Error_Base + 53; } }

            public static int CSVGG_GPPFG_INVALID_INPUT { get { return Constants.CSVGGraphics_Error_Base + 54; } }

            public static int CSVGG_GPPFG_GROUP_ORDER_ERROR { get { return Constants.CSVGGraphics_Error_Base + 55; } }

            public static int CSVGG_GPPFG_GROUP_NOT_FOUND { get { return Constants.CSVGGraphics_Error_Base + 56; } }

            public static int CSVGG_GPPFG_BTN_GROUP_NULL { get { return Constants.CSVGGraphics_Error_Base + 57; } }

            public static int CSVGG_GPPFG_CREATE_PIC_PROP_OBJECT_ERROR { get { return Constants.CSVGGraphics_Error_Base + 58; } }

            public static int CSVGG_GBT_INVALID_INPUT { get { return Constants.CSVGGraphics_Error_Base + 59; } }

            public static int CSVGG_GBT_OBJECT_NULL_1 { get { return Constants.CSVGGraphics_Error_Base + 60; } }

            public static int CSVGG_GBT_OBJECT_NULL_2 { get { return Constants.CSVGGraphics_Error_Base + 61; } }

            public static int CSVGG_GBT_OBJECT_NULL_3 { get { return Constants.CSVGGraphics_Error_Base + 62; } }

            public static int CSVGG_CRTL_INVALID_INPUT { get { return Constants.CSVGGraphics_Error_Base + 63; } }

            public static int CSVGG_CRTL_GROUP_ORDER_ERROR { get { return Constants.CSVGGraphics_Error_Base + 64; } }

            public static int CSVGG_CRTL_GROUP_NOT_FOUND { get { return Constants.CSVGGraphics_Error_Base + 65; } }

            public static int CSVGG_CRTL_BTN_GROUP_NULL { get { return Constants.CSVGGraphics_Error_Base + 66; } }

            public static int CSVGG_CRTL_OBJECT_NULL_OR_INVALID { get { return Constants.CSVGGraphics_Error_Base + 67; } }

            public static int CSVGG_CRTL_OBJECT_NULL_1 { get { return Constants.CSVGGraphics_Error_Base + 68; } }

            public static int CSVGG_CRTL_OBJECT_NULL_2 { get { return Constants.CSVGGraphics_Error_Base + 69; } }

            public static int CSVGG_CNDW_GROUP_NULL { get { return Constants.CSVGGraphics_Error_Base + 70; } }

            public static int CSVGG_CNDW_GROUP_ORDER_ERROR { get { return Constants.CSVGGraphics_Error_Base + 71; } }

            public static int CSVGG_CNDW_GROUP_NOT_FOUND { get { return Constants.CSVGGraphics_Error_Base + 72; } }

            public static int CSVGG_CNDW_BTN_GROUP_NULL { get { return Constants.CSVGGraphics_Error_Base + 73; } }

            public static int CSVGG_GAWDZP_INVALID_INPUT { get { return Constants.CSVGGraphics_Error_Base + 74; } }

            public static int CSVGG_GAWDZP_GROUP_NOT_FOUND { get { return Constants.CSVGGraphics_Error_Base + 75; } }

            public static int CSVGG_GAWDZP_BTN_GROUP_NULL { get { return Constants.CSVGGraphics_Error_Base + 76; } }

            public static int CSVGG_GAWDZP_OBJECT_INVALID { get { return Constants.CSVGGraphics_Error_Base + 77; } }

            public static int CSVGG_GAWDZP_INVALID_ID { get { return Constants.CSVGGraphics_Error_Base + 78; } }

            public static int CSVGG_GAWDZP_INVALID_BUTTON_GROUP { get { return Constants.CSVGGraphics_Error_Base + 79; } }

            public static int CSVGG_GAWDZP_GROUP_NOT_FOUND_2 { get { return Constants.CSVGGraphics_Error_Base + 80; } }

            public static int CSVGGGNCP2_OBJECT_NULL { get { return Constants.CSVGGraphics_Error_Base + 81; } }

            public static int CSVGGGNCP2_OBJECT_NULL_2 { get { return Constants.CSVGGraphics_Error_Base + 82; } }

            public static int CSVGGGNCP2_OBJECT_NULL_3 { get { return Constants.CSVGGraphics_Error_Base + 83; } }

            public static int CSVGGGNCP2_OBJECT_NULL_4 { get { return Constants.CSVGGraphics_Error_Base + 84; } }

            public static int CSVGGGNCP2_OBJECT_NULL_5 { get { return Constants.CSVGGraphics_Error_Base + 85; } }

            public static int CSVGGECRSPF2_OBJECT_NULL6 { get { return Constants.CSVGGraphics_Error_Base + 86; } }

            /// <summary>
            /// Unlike the other codes, this is a settable field equal to the error base itself.
            /// </summary>
            public static int CSVGGECRSPF_OBJECT_NULL = Constants.CSVGGraphics_Error_Base;
        }
#pragma warning restore 612, 618

        internal List<string> m_comp_list = new List<string>();

        internal CSVGHeader m_svg_header;
        internal CSVGScript m_svg_script;
        internal CSVGStyleSheet m_style_sheet;
        public CSVGGroup MainGroup { get; private set; }    // Main group for the SVG Vehicle Graph
        internal CSVGFooter m_svg_footer;

        internal CSVGAttInfo m_svg_att_info;

        private int m_schema_version;
        private double m_x_scale_factor;
        private double m_y_scale_factor;
        private double m_scale_ratio;

        internal QUALARALocale m_locale;
        internal DBRegion m_db_region;
        internal QUALARAMode m_qualara_mode;
        internal bool m_inline_svg;
        internal bool m_inline_images;
        internal QUALARABuildType m_build_type;
        internal bool m_use_dark_mode;
        internal uint m_svg_bg;     // background color ARGB
        internal bool m_rhd;        // Right Hand Drive
        internal bool m_print_mode;
        internal bool m_edit_mode;

        internal string m_photo_path;
        internal string m_std_string;
        internal string m_option_string;
        internal bool m_complete_svg;
        internal bool m_include_qualara_header;
        internal bool m_include_qualara_footer;
        internal bool m_compact_qualara_header;
        internal SVGOrientation m_orientation;
        internal TRANSLATE m_menu_shift;
        internal TRANSLATE m_header_shift;
        internal TRANSLATE m_footer_shift;
        internal TRANSLATE m_white_space;
        internal string m_veh_logo_str;
        internal string m_footer_logo_str;
        internal string m_qualara_rec_id;
        internal string m_qualara_file_nr;
        internal string m_qualara_file_version;
        internal string m_db_version;
        internal string m_reg_nr;
        internal string m_fuel_type;
        internal string m_weight;
        internal bool m_up_to_date;
        internal string m_hide_roof_btn_cap;
        internal string m_show_roof_btn_cap;
        internal string m_hide_seat_btn_cap;
        internal string m_show_seat_btn_cap;
        internal string m_hide_side_btn_cap;
        internal string m_show_side_btn_cap;
        internal string m_hide_deac_btn_cap;
        internal string m_show_deac_btn_cap;
        internal string m_hide_info_btn_cap;
        internal string m_show_info_btn_cap;
        internal string m_hide_lgnd_btn_cap;
        internal string m_show_lgnd_btn_cap;
        internal string m_hide_fire_btn_cap;
        internal string m_show_fire_btn_cap;
        internal string m_hide_water_btn_cap;
        internal string m_show_water_btn_cap;
        internal string m_hide_recovery_btn_cap;
        internal string m_show_recovery_btn_cap;
        internal string m_license_plate_cap;
        internal string m_vin_code_cap;
        internal string m_fuel_type_cap;
        internal string m_weight_cap;
        internal string m_qualara_fuel_type;
        internal string[] m_qualara_fuel_types;
        internal string m_btn_on_color;
        internal string m_btn_on_dz_color;
        internal string m_btn_off_color;
        internal string m_btn_off_color_dark_mode;
        internal string m_titlebar_dz_color;
        internal string m_header_footer_color;

        private ISvgTextFactory m_svg_text_factory;

        /// <summary>
        /// Constructor
        /// </summary>
        internal CSVGGraphics()
        {
            // SVG file components
            m_svg_header = new CSVGHeader(this);
            m_svg_script = new CSVGScript(this);
            m_style_sheet = new CSVGStyleSheet();
            MainGroup = new CSVGGroup(this, SVGShape.UNKNOWN_SHAPE, SVGShape.MAIN_GROUP, "grp-main", String.Empty);
            m_svg_footer = new CSVGFooter();
            m_svg_att_info = new CSVGAttInfo();

            m_inline_svg = false;
            m_use_dark_mode = false;
            m_print_mode = false;
            m_edit_mode = false;

            m_svg_bg = 0x00FFFFFF;
            m_rhd = false;

            m_schema_version = 0;
            m_x_scale_factor = 0.0;
            m_y_scale_factor = 0.0;
            // The constructor sets a ratio of -1, while Init_Default_Values sets 0. Both count as
            // "not yet computed" in Set_Viewport_Scale_Factors.
            m_scale_ratio = -1.0;

            m_locale = QUALARALocale.LOC_NLD;
            m_db_region = DBRegion.REG_EUROPE;
            m_qualara_mode = QUALARAMode.QUALARA_FULL;

            m_photo_path = string.Empty;
            m_std_string = string.Empty;
            m_option_string = string.Empty;
            m_complete_svg = true;
            m_include_qualara_header = true;
            m_include_qualara_footer = true;
            m_compact_qualara_header = true;
            m_orientation = SVGOrientation.LANDSCAPE;

            m_qualara_rec_id = String.Empty;
            m_qualara_file_nr = string.Empty;
            m_qualara_file_version = String.Empty;
            m_db_version = string.Empty;
            m_reg_nr = String.Empty;
            m_fuel_type = string.Empty;
            m_qualara_fuel_type = string.Empty;
            m_up_to_date = true;
            m_btn_off_color_dark_mode = "#2A2D3F";

            // This also picks the button, title bar and header colours for the OEM build.
            Set_BuildType(QUALARABuildType.BT_OEM);

            // HEADER, FOOTER, MENU shift, white space
            m_header_shift = new TRANSLATE();
            m_white_space = new TRANSLATE();
            m_footer_shift = new TRANSLATE();
            m_menu_shift = new TRANSLATE();
        }

        /// <summary>
        /// Initialises the CSVGGraphics member
        /// </summary>
        internal int Init_Default_Values()
        {
            // Some members are set to default values at start
            // of the CSVGGraph and others when executing complex methodes to assign specific values.
            m_schema_version = 0;
            m_x_scale_factor = 0.0;
            m_y_scale_factor = 0.0;
            m_scale_ratio = 0.0;
            m_inline_svg = false;
            m_print_mode = false;
            m_edit_mode = false;

            m_locale = QUALARALocale.LOC_NLD;
            m_db_region = DBRegion.REG_EUROPE;
            // Resetting selects the SVG app mode, whereas the constructor starts in full mode.
            m_qualara_mode = QUALARAMode.QUALARA_SVG_APP;

            m_svg_bg = 0x00FFFFFF;
            m_rhd = false;

            m_comp_list.Clear();
            m_photo_path = string.Empty;
            m_complete_svg = true;
            m_include_qualara_header = true;
            m_include_qualara_footer = true;
            m_orientation = SVGOrientation.LANDSCAPE;

            m_qualara_rec_id = string.Empty;
            m_qualara_file_nr = string.Empty;
            m_qualara_file_version = string.Empty;
            m_db_version = string.Empty;
            m_qualara_fuel_type = string.Empty;
            m_reg_nr = string.Empty;
            m_fuel_type = string.Empty;

            // Initialise all members of the QUALARA SVG header
            int retVal;
            retVal = m_svg_header.Init_Default_Values();
            if( retVal != Constants.NO_ERROR ) {
                return retVal;
            }

            // Initialise default values for the style sheets
            retVal = m_style_sheet.Init_Default_Values();
            if( retVal != Constants.NO_ERROR ) {
                return retVal;
            }

            // Initialise the main graph group
            retVal = this.MainGroup.Init_Default_Values();
            if( retVal != Constants.NO_ERROR ) {
                return retVal;
            }

            // Initialise default values for the SVG footer
            retVal = m_svg_footer.Init_Default_Values();
            return retVal;
        }

        /// <summary>
        /// Writes the QUALARA graphic object to QUALARA MultiPlatform file on disk
        /// </summary>
        /// <param name="outfile"></param>
        public void Write_MultiPlatform_File(BinaryWriter outfile, int schema_version)
        {
            outfile.Write(schema_version);

            // Schema 9 and later store the file number right after the version. The reader below
            // mirrors this order, and the two must stay in step.
            if (schema_version >= 9) {
                outfile.WriteQualaraString(m_qualara_file_nr);
            }

            outfile.Write(this.m_x_scale_factor);
            outfile.Write(this.m_y_scale_factor);

            this.m_svg_header.Write_MultiPlatform_File(outfile, schema_version);
            this.m_style_sheet.Write_MultiPlatform_File(outfile);
            this.MainGroup.Write_MultiPlatform_File(outfile, schema_version);
        }

        /// <summary>
        /// Reads the QUALARA graphic object from the QUALARA MultiPlatform file
        /// </summary>
        /// <param name="infile"></param>
        /// <returns></returns>
        internal int Read_MultiPlatform_File(BinaryReader infile, bool translate)
        {
            if (infile == null)
            {
                return CSVGGraphics.Errors.CSVGGEMPF_OBJECT_NULL_0;
            }

            // Fields are read in the order they are written: version, file number for schema 9 and
            // later, X and Y scale, header, style sheet, then main group.
            this.m_schema_version = infile.ReadInt32();

            if (m_schema_version >= 9)
            {
                m_qualara_file_nr = infile.ReadQualaraString();
            }

            this.m_x_scale_factor = infile.ReadDouble();
            this.m_y_scale_factor = infile.ReadDouble();

            int retVal = this.m_svg_header.Read_MultiPlatform_File(infile, this.m_schema_version, translate);
            if (retVal != Constants.NO_ERROR)
            {
                return retVal;
            }

            retVal = this.m_style_sheet.Read_MultiPlatform_File(this, infile, this.m_schema_version);
            if (retVal != Constants.NO_ERROR)
            {
                return retVal;
            }

            retVal = this.MainGroup.Read_MultiPlatform_File(infile, this.m_schema_version, translate);
            return retVal;
        }   // Read_MultiPlatform_File

        /// <summary>
        /// Set the title of the QUALARA SVG document
        /// </summary>
        /// <param name="the_title"></param>
        /// <returns></returns>
        internal int Set_SVG_Document_Title(string the_title)
        {
            // This sets the title whenever the title is empty or differs. The result matches
            // setting it every time.
            if (String.IsNullOrEmpty(this.m_svg_header.Get_Title()) || this.m_svg_header.Get_Title() != the_title)
            {
                this.m_svg_header.Set_Title(the_title);
            }

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Get the title of the QUALARA SVG document
        /// </summary>
        /// <returns></returns>
        internal string Get_SVG_Document_Title()
        {
            return this.m_svg_header.Get_Title();
        }

        /// <summary>
        /// Set the description of the QUALARA SVG document
        /// </summary>
        /// <param name="the_desc"></param>
        /// <returns></returns>
        internal int Set_SVG_Document_Desc(string the_desc)
        {
            if (String.IsNullOrEmpty(this.m_svg_header.Get_Description()) || this.m_svg_header.Get_Description() != the_desc)
            {
                this.m_svg_header.Set_Description(the_desc);
            }

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Get the SVG document description.
        /// </summary>
        /// <returns></returns>
        internal string Get_SVG_Document_Desc()
        {
            return this.m_svg_header.Get_Description();
        }

        /// <summary>
        /// Get the PDF document subtitle
        /// </summary>
        /// <returns></returns>
        internal string Get_PDF_Document_SubTitle()
        {
            string pdf_subtitle;
            if (m_up_to_date)
            {
                pdf_subtitle = Constants.IDS_PDF_SUBTITLE_INFO_STRING;
            }
            else
            {
                pdf_subtitle = Constants.IDS_PDF_SUBTITLE_INFO_OUTDATED_STRING;
            }

            // All four values are HTML-encoded before formatting into the invariant-culture
            // template.
            return String.Format(CultureInfo.InvariantCulture, pdf_subtitle, HttpUtility.HtmlEncode(m_qualara_rec_id), HttpUtility.HtmlEncode(m_qualara_file_nr), HttpUtility.HtmlEncode(m_qualara_file_version), HttpUtility.HtmlEncode(m_db_version));
        }   // Get_PDF_Document_SubTitle

        /// <summary>
        /// Get the PDF-Document Footer Logo (depending on the build type)
        /// </summary>
        /// <returns></returns>
        internal string Get_PDF_Document_FooterLogo()
        {
            string pdf_footer_logo;

            if (m_build_type == QUALARABuildType.BT_AGA)
            {
                pdf_footer_logo = Constants.IDS_PDF_AGA_FOOTER_LOGO_STRING;
            }
            else
            {
                pdf_footer_logo = Constants.IDS_PDF_FOOTER_LOGO_STRING;
            }
            return String.Format(CultureInfo.InvariantCulture, pdf_footer_logo, m_footer_logo_str);
        }   // Get_PDF_Document_FooterLogo

        /// <summary>
        /// Creates a list of Attribute Component Names
        /// </summary>
        /// <returns></returns>
        internal int Create_Attribute_Component_List()
        {
            int retVal = this.MainGroup.Get_Attribute_Component_List(this.m_comp_list);
            if (retVal != Constants.NO_ERROR)
            {
                return retVal;
            }

            // The list is sorted ordinally by the current culture's comparer after collection.
            // Duplicates from the main group are kept.
            this.m_comp_list.Sort();
            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Creates a new component list
        /// </summary>
        /// <param name="the_comp_list"></param>
        /// <returns></returns>
        internal int Copy_Attribute_Component_List(out List<string> the_comp_list)
        {
            the_comp_list = new List<string>();
            // The returned list is a separate copy, so changing it does not touch the stored
            // component list.
            the_comp_list.AddRange(this.m_comp_list);

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Updates the QUALARA vehicle graph with the specified attribute components
        /// </summary>
        /// <param name="the_components"></param>
        internal int Update_Visible_QUALARA_Components(string the_components)
        {
            List<string> comps;
            int retVal;

            retVal = this.Parse_Component_List(the_components, out comps);
            if (retVal != Constants.NO_ERROR)
            {
                return retVal;
            }

            // Edit mode is passed down, so the same component list can display differently while
            // editing.
            retVal = this.MainGroup.Update_References_Display(comps, m_edit_mode);
            return retVal;
        }   // Update_Visible_QUALARA_Components

        /// <summary>
        /// Get the QUALARA Schema version of the object
        /// </summary>
        /// <returns></returns>
        internal int Get_Schema_Version() {
            return this.m_schema_version;
        }

        /// <summary>
        /// Get the SVG header
        /// </summary>
        /// <returns></returns>
        public CSVGHeader Get_SVG_Header()
        {
            return this.m_svg_header;
        }

        /// <summary>
        /// Get the SVG Script
        /// </summary>
        /// <returns></returns>
        internal CSVGScript Get_SVG_Script()
        {
            return m_svg_script;
        }

        /// <summary>
        /// Get the Style sheet
        /// </summary>
        /// <returns></returns>
        public CSVGStyleSheet Get_Style_Sheet()
        {
            return m_style_sheet;
        }

        /// <summary>
        /// Get the SVG main QUALARA graph
        /// </summary>
        /// <returns></returns>
        internal CSVGGroup Get_Main_Group() {
            return MainGroup;
        }

        /// <summary>
        /// Get the SVG Footer
        /// </summary>
        /// <returns></returns>
        internal CSVGFooter Get_SVG_Footer() {
            return m_svg_footer;
        }

        /// <summary>
        /// Get the maximum of the X and Y scale factors
        /// </summary>
        /// <returns></returns>
        internal double Get_Max_Scale_Factor() {
            return (( m_x_scale_factor < m_y_scale_factor ) ? m_y_scale_factor : m_x_scale_factor );
        }

        /// <summary>
        /// Get the QUALARA locale
        /// </summary>
        /// <returns></returns>
        internal QUALARALocale Get_QUALARA_Locale()
        {
            return this.m_locale;
        }

        /// <summary>
        /// Set the QUALARA locale
        /// </summary>
        /// <param name="the_loc"></param>
        internal void Set_QUALARA_Locale(QUALARALocale the_loc)
        {
            this.m_locale = the_loc;
        }

        /// <summary>
        /// Get the QUALARA snapshot DB Region
        /// </summary>
        /// <returns></returns>
        internal DBRegion Get_DB_Region()
        {
            return this.m_db_region;
        }

        /// <summary>
        /// Set the QUALARA snapshot DB Region
        /// </summary>
        /// <param name="region_id"></param>
        /// <returns></returns>
        internal int Set_DB_Region(DBRegion region_id)
        {
            switch (region_id)
            {
                case DBRegion.REG_CUSTOM:
                case DBRegion.REG_USA:
                    this.m_db_region = region_id;
                    break;

                case DBRegion.REG_EUROPE:
                    this.m_db_region = region_id;
                    break;

                case DBRegion.REG_PAC:
                    this.m_db_region = region_id;
                    // Pacific, RSA and UK set right-hand drive. Other regions leave the existing
                    // flag unchanged and do not clear it.
                    this.m_rhd = true;
                    break;

                case DBRegion.REG_RSA:
                    this.m_db_region = region_id;
                    this.m_rhd = true;
                    break;

                case DBRegion.REG_UK:
                    this.m_db_region = region_id;
                    this.m_rhd = true;
                    break;

                case DBRegion.REG_UNKNOWN:  // Unknown
                default:
                    // An unknown region is rejected and leaves the current region unchanged.
                    return CSVGGraphics.Errors.CSVGGSDBR_UNKOWN_REGION;
            }

            return Constants.NO_ERROR;

        }   // Set_DB_Region

        internal bool Is_DB_Region_RHD()
        {
            return (this.m_db_region == DBRegion.REG_PAC || this.m_db_region == DBRegion.REG_RSA || this.m_db_region == DBRegion.REG_UK)? true : false;
        }

        /// <summary>
        /// Get the QUALARA Mode
        /// </summary>
        /// <returns></returns>
        internal QUALARAMode Get_QUALARA_Mode()
        {
            return m_qualara_mode;
        }

        /// <summary>
        /// Set the QUALARA Mode
        /// </summary>
        /// <param name="the_mode"></param>
        internal void Set_QUALARA_Mode(QUALARAMode the_mode)
        {
            m_qualara_mode = the_mode;
        }

        /// <summary>
        /// Get the print mode flag
        /// </summary>
        /// <returns></returns>
        internal bool Get_Print_Mode()
        {
            return m_print_mode;
        }

        /// <summary>
        /// Set the print mode flag
        /// </summary>
        /// <param name="print_mode"></param>
        internal void Set_Print_Mode(bool print_mode)
        {
            m_print_mode = print_mode;
        }

        /// <summary>
        /// Get the Inline SVG flag
        /// </summary>
        /// <returns></returns>
        internal bool Get_Inline_SVG()
        {
            return m_inline_svg;
        }

        /// <summary>
        /// Set the Inline SVG flag
        /// </summary>
        /// <param name="inline_svg"></param>
        internal void Set_Inline_SVG(bool inline_svg)
        {
            m_inline_svg = inline_svg;
        }

        /// <summary>
        /// Get the Inline Images flag 
        /// </summary>
        /// <returns></returns>
        internal bool Get_Inline_Images()
        {
            return m_inline_images;
        }

        /// <summary>
        /// Set the Inline Images flag 
        /// </summary>
        /// <param name="inline_images"></param>
        internal void Set_Inline_Images(bool inline_images)
        {
            m_inline_images = inline_images;
        }

        /// <summary>
        /// Get the build type
        /// </summary>
        /// <returns>build type</returns>
        internal QUALARABuildType Get_BuildType()
        {
            return m_build_type;
        }

        /// <summary>
        /// Set the build type
        /// </summary>
        /// <param name="bt">build type</param>
        internal void Set_BuildType(QUALARABuildType bt)
        {
            m_build_type = bt;

            switch (m_build_type)
            {
                case QUALARABuildType.BT_OEM:
                default:
                    this.m_btn_on_color = Constants.IDS_SVG_BUTTON_ON_COLOR;
                    this.m_btn_on_dz_color = Constants.IDS_SVG_BUTTON_ON_DZ_COLOR;
                    this.m_btn_off_color = Constants.IDS_SVG_BUTTON_OFF_COLOR;
                    this.m_titlebar_dz_color = Constants.IDS_SVG_TITLEBAR_DZ_COLOR;
                    this.m_header_footer_color = Constants.IDS_SVG_HEADER_FOOTER_COLOR;
                    break;

                case QUALARABuildType.BT_ASS:
                    this.m_btn_on_color = Constants.IDS_SVG_BUTTON_ON_COLOR_ASS;
                    this.m_btn_on_dz_color = Constants.IDS_SVG_BUTTON_ON_DZ_COLOR_ASS;
                    this.m_btn_off_color = Constants.IDS_SVG_BUTTON_OFF_COLOR_ASS;
                    this.m_titlebar_dz_color = Constants.IDS_SVG_TITLEBAR_DZ_COLOR_ASS;
                    this.m_header_footer_color = Constants.IDS_SVG_HEADER_FOOTER_COLOR_ASS;
                    break;

                case QUALARABuildType.BT_AGA:
                    this.m_btn_on_color = Constants.IDS_SVG_BUTTON_ON_COLOR_AGA;
                    this.m_btn_on_dz_color = Constants.IDS_SVG_BUTTON_ON_DZ_COLOR_AGA;
                    this.m_btn_off_color = Constants.IDS_SVG_BUTTON_OFF_COLOR_AGA;
                    this.m_titlebar_dz_color = Constants.IDS_SVG_TITLEBAR_DZ_COLOR_AGA;
                    this.m_header_footer_color = Constants.IDS_SVG_HEADER_FOOTER_COLOR_AGA;
                    break;
            }
        }

        /// <summary>
        /// get the use dark mode flag
        /// </summary>
        /// <returns></returns>
        internal bool Get_Use_Dark_Mode()
        {
            return this.m_use_dark_mode;
        }

        /// <summary>
        /// set the use dark mode flag
        /// </summary>
        /// <param name="use_dark_mode"></param>
        internal void Set_Use_Dark_Mode(bool use_dark_mode)
        {
            m_use_dark_mode = use_dark_mode;
        }

        /// <summary>
        /// Get the SVG background color
        /// </summary>
        /// <returns></returns>
        internal uint Get_Background_Color()
        {
            return this.m_svg_bg;
        }

        /// <summary>
        /// Set the SVG background color
        /// </summary>
        /// <param name="the_svg_bg"></param>
        internal void Set_Background_Color(uint the_svg_bg)
        {
            this.m_svg_bg = the_svg_bg;
        }

        /// <summary>
        /// Get the right-hand-drive flag
        /// </summary>
        /// <returns></returns>
        internal bool Get_RHD()
        {
            return this.m_rhd;
        }

        /// <summary>
        /// Set the right-hand-drive flag
        /// </summary>
        /// <param name="rhd"></param>
        internal void Set_RHD(bool rhd)
        {
            this.m_rhd = rhd;
        }

        /// <summary>
        /// Get the eMMA edit mode
        /// </summary>
        /// <returns></returns>
        internal bool Get_Edit_Mode()
        {
            return this.m_edit_mode;
        }

        /// <summary>
        /// Set the eMMA edit mode
        /// </summary>
        /// <param name="edit_mode"></param>
        internal void Set_Edit_Mode(bool edit_mode)
        {
            this.m_edit_mode = edit_mode;
        }

        /// <summary>
        /// Get the QUALARA photo path
        /// </summary>
        /// <returns></returns>
        internal string Get_Photo_Path()
        {
            return m_photo_path;
        }

        /// <summary>
        /// Set the QUALARA photo path
        /// </summary>
        /// <param name="the_path"></param>
        internal void Set_Photo_Path(string the_path)
        {
            m_photo_path = the_path;
        }

        /// <summary>
        /// Get the QUALARA Standard Message String
        /// </summary>
        /// <returns></returns>
        internal string Get_Standard_String()
        {
            return this.m_std_string;
        }

        /// <summary>
        /// Set the QUALARA Standard Message String
        /// </summary>
        /// <param name="the_string"></param>
        internal void Set_Standard_String(string the_string)
        {
            this.m_std_string = the_string;
        }

        /// <summary>
        /// Get the QUALARA Optional Message String
        /// </summary>
        /// <returns></returns>
        internal string Get_Option_String()
        {
            return this.m_option_string;
        }

        /// <summary>
        /// Set the QUALARA Optional Message String
        /// </summary>
        /// <param name="the_string"></param>
        internal void Set_Option_String(string the_string)
        {
            this.m_option_string = the_string;
        }

        /// <summary>
        /// Is the QUALARA svg complete?
        /// </summary>
        /// <returns></returns>
        internal bool Is_Complete_SVG()
        {
            return this.m_complete_svg;
        }

        /// <summary>
        /// Set the complete svg flag
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Complete_SVG(bool value)
        {
            this.m_complete_svg = value;
        }

        /// <summary>
        /// Get the include QUALARA Header flag
        /// </summary>
        /// <returns></returns>
        internal bool Get_Include_QUALARA_Header()
        {
            return this.m_include_qualara_header;
        }

        /// <summary>
        /// Set the include QUALARA Header flag
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Include_QUALARA_Header(bool value)
        {
            this.m_include_qualara_header = value;
        }   // Set_Include_QUALARA_Header

        /// <summary>
        /// Get the Compact QUALARA Header flag
        /// </summary>
        /// <returns></returns>
        internal bool Get_Compact_QUALARA_Header()
        {
            return this.m_compact_qualara_header;
        }

        /// <summary>
        /// Get the include QUALARA Footer flag
        /// </summary>
        /// <returns></returns>
        internal bool Get_Include_QUALARA_Footer()
        {
            return this.m_include_qualara_footer;
        }

        /// <summary>
        /// Set the include QUALARA Footer flag
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Include_QUALARA_Footer(bool value)
        {
            this.m_include_qualara_footer = value;
        }

        /// <summary>
        /// Get the QUALARA Vehicle Logo string
        /// </summary>
        /// <returns></returns>
        internal string Get_Vehicle_Logo()
        {
            return this.m_veh_logo_str;
        }

        /// <summary>
        /// Set the QUALARA Vehicle Logo string
        /// </summary>
        /// <param name="the_logo"></param>
        internal void Set_Vehicle_Logo(string the_logo)
        {
            this.m_veh_logo_str = the_logo;
        }

        /// <summary>
        /// Get the QUALARA Footer Logo string
        /// </summary>
        /// <returns></returns>
        internal string Get_Footer_Logo()
        {
            return this.m_footer_logo_str;
        }

        /// <summary>
        /// Set the QUALARA Footer Logo string
        /// </summary>
        /// <param name="the_logo"></param>
        internal void Set_Footer_Logo(string the_logo)
        {
            this.m_footer_logo_str = the_logo;
        }

        /// <summary>
        /// Get the on-button color
        /// </summary>
        /// <returns></returns>
        internal string Get_Button_On_Color()
        {
            return this.m_btn_on_color;
        }

        /// <summary>
        /// Set the on-button color
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Button_On_Color(string value)
        {
            this.m_btn_on_color = value;
        }

        /// <summary>
        /// Get the on-button danger zone color
        /// </summary>
        /// <returns></returns>
        internal string Get_Button_On_DZ_Color()
        {
            return this.m_btn_on_dz_color;
        }

        /// <summary>
        /// Get the off-button color
        /// </summary>
        /// <returns></returns>
        internal string Get_Button_Off_Color()
        {
            return this.m_btn_off_color;
        }

        internal string Get_Button_Off_Color_Dark_Mode()
        {
            return this.m_btn_off_color_dark_mode;
        }

        /// <summary>
        /// Get the title bar warning color
        /// </summary>
        /// <returns></returns>
        internal string Get_Titlebar_DZ_Color()
        {
            return this.m_titlebar_dz_color;
        }

        /// <summary>
        /// Get the header footer color
        /// </summary>
        /// <returns></returns>
        internal string Get_HeaderFooter_Color()
        {
            return this.m_header_footer_color;
        }

        /// <summary>
        /// Get the SVG QUALARA Image orientation
        /// </summary>
        /// <returns></returns>
        internal SVGOrientation Get_Orientation()
        {
            return this.m_orientation;
        }

        /// <summary>
        /// Get the SVG QUALARA menu shift
        /// </summary>
        /// <returns></returns>
        internal TRANSLATE Get_QUALARAMenu_Shift()
        {
            return this.m_menu_shift;
        }

        /// <summary>
        /// Get the SVG QUALARA header shift
        /// </summary>
        /// <returns></returns>
        internal TRANSLATE Get_QUALARAHeader_Shift()
        {
            return this.m_header_shift;
        }

        /// <summary>
        /// Get the SVG QUALARA footer shift
        /// </summary>
        /// <returns></returns>
        internal TRANSLATE Get_QUALARAFooter_Shift()
        {
            return this.m_footer_shift;
        }

        /// <summary>
        /// Get the QUALARA white space
        /// </summary>
        /// <returns></returns>
        internal TRANSLATE Get_WhiteSpace()
        {
            return m_white_space;
        }

        /// <summary>
        /// Do the attribute buttons have a wide (square-shape)
        /// </summary>
        /// <returns></returns>
        internal bool Get_Has_Wide_Buttons()
        {
            // Wide buttons need landscape orientation plus more than 30 units of white space
            // beside the menu.
            return ( this.m_orientation == SVGOrientation.LANDSCAPE && this.m_white_space.m_x > 30.0 );
        }   // Get_Has_Wide_Buttons

        /// <summary>
        /// Get the QUALARA Rec Id
        /// </summary>
        /// <returns></returns>
        internal string Get_QUALARA_RecID()
        {
            return this.m_qualara_rec_id;
        }   // Get_QUALARA_RecID

        /// <summary>
        /// Set the QUALARA Rec Id
        /// </summary>
        /// <param name="value"></param>
        internal void Set_QUALARA_RecID(string value)
        {
            this.m_qualara_rec_id = value;
        }   // Set_QUALARA_RecID

        /// <summary>
        /// Get the QUALARA file Nr
        /// </summary>
        /// <returns></returns>
        public string Get_QUALARA_File_Nr()
        {
            return this.m_qualara_file_nr;
        }   // Get_QUALARA_File_Nr

        /// <summary>
        /// Set the QUALARA file Nr
        /// </summary>
        /// <param name="value"></param>
        internal void Set_QUALARA_File_Nr(string value)
        {
            this.m_qualara_file_nr = value;
        }   // Set_QUALARA_File_Nr

        /// <summary>
        /// Get the QUALARA File version
        /// </summary>
        /// <returns></returns>
        internal string Get_QUALARA_File_Version()
        {
            return this.m_qualara_file_version;
        }   // Get_QUALARA_File_Version

        /// <summary>
        /// Set the QUALARA file version
        /// </summary>
        /// <param name="value"></param>
        internal void Set_QUALARA_File_Version(string value)
        {
            this.m_qualara_file_version = value;
        }   // Set_QUALARA_File_Version

        /// <summary>
        /// Get the QUALARA DB version
        /// </summary>
        /// <returns></returns>
        internal string Get_DB_Version()
        {
            return this.m_db_version;
        }   // Get_DB_Version

        /// <summary>
        /// Set the QUALARA DB version
        /// </summary>
        /// <param name="value"></param>
        internal void Set_DB_Version(string value)
        {
            this.m_db_version = value;
        }   // Set_DB_Version

        /// <summary>
        /// Set the vehicle registration number
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Vehicle_Reg_Nr(string value)
        {
            this.m_reg_nr = value;
        }   // Set_Vehicle_Reg_Nr

        /// <summary>
        /// Get the vehicle registration number
        /// </summary>
        /// <returns></returns>
        internal string Get_Vehicle_Reg_Nr()
        {
            return this.m_reg_nr;
        }   // Get_Vehicle_Reg_Nr

        /// <summary>
        /// Set the vehicle fuel type
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Vehicle_Fuel_Type(string value)
        {
            this.m_fuel_type = value;
        }   // Set_Vehicle_Fuel_Type

        /// <summary>
        /// Get the vehicle fuel type
        /// </summary>
        /// <returns></returns>
        internal string Get_Vehicle_Fuel_Type()
        {
            return this.m_fuel_type;
        }   // Get_Vehicle_Fuel_Type

        /// <summary>
        /// Set the vehicle weight
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Vehicle_Weight(string value)
        {
            m_weight = value;
        }

        /// <summary>
        /// Get the vehicle weight
        /// </summary>
        /// <returns></returns>
        internal string Get_Vehicle_Weight()
        {
            return m_weight;
        }

        /// <summary>
        /// Set the up-to-date flag
        /// </summary>
        /// <param name="value"></param>
        internal void Set_UpToDateFlag(bool value)
        {
            this.m_up_to_date = value;
        }   // Set_UpToDateFlag

        /// <summary>
        /// Get the up-to-date flag
        /// </summary>
        /// <returns></returns>
        internal bool Get_UpToDateFlag()
        {
            return this.m_up_to_date;
        }

        /// <summary>
        /// Get the SVG file version information string
        /// </summary>
        /// <returns></returns>
        internal string Get_Vehicle_File_FooterInfo_String()
        {
            return String.Format(m_up_to_date ? Constants.IDS_SVG_VERSION_INFO_STRING : Constants.IDS_SVG_VERSION_INFO_OUTDATED_STRING, HttpUtility.HtmlEncode(this.m_qualara_file_nr), HttpUtility.HtmlEncode(this.m_qualara_file_version), HttpUtility.HtmlEncode(this.m_db_version));
        }

        /// <summary>
        /// Gets SVG vehicle file header info string
        /// </summary>
        /// <param name="info_str"></param>
        /// <returns></returns>
        internal int Get_Vehicle_File_HeaderInfo_String(out string info_str)
        {

            StringBuilder stringBuilder = new StringBuilder(2048);

            // All values are HTML-encoded before going into tspan markup.
            stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "<tspan>ID: {0}</tspan>", HttpUtility.HtmlEncode(this.m_qualara_rec_id));
   
            if (!string.IsNullOrEmpty(m_reg_nr))
            {
                // A 17-character registration value is labelled with the VIN caption. Any other
                // length is labelled as a license plate.
                if (m_reg_nr.Length == 17) {
                    stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "<tspan> | {0} {1}</tspan>", HttpUtility.HtmlEncode(this.m_vin_code_cap), HttpUtility.HtmlEncode(this.m_reg_nr));
                }
                else {
                    stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "<tspan> | {0} {1}</tspan>", HttpUtility.HtmlEncode(this.m_license_plate_cap), HttpUtility.HtmlEncode(this.m_reg_nr));
                }
            }

            if (!string.IsNullOrEmpty(m_weight))
            {
                stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "<tspan> | {0} {1}</tspan>", HttpUtility.HtmlEncode(this.m_weight_cap), HttpUtility.HtmlEncode(m_weight));
            }

            if (!string.IsNullOrEmpty(m_fuel_type))
            {
                stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "<tspan> | {0} </tspan><tspan style=\"font-weight: bold;\">{1}</tspan>", HttpUtility.HtmlEncode(this.m_fuel_type_cap), HttpUtility.HtmlEncode(this.m_fuel_type));
            }

            info_str = stringBuilder.ToString();
            return Constants.NO_ERROR;
        }   // Get_Vehicle_File_HeaderInfo_String

        /// <summary>
        /// Get the roof close button car caption
        /// </summary>
        /// <returns></returns>
        internal string Get_Hide_Roof_Button_Caption()
        {
            return this.m_hide_roof_btn_cap;
        }

        /// <summary>
        /// Set the roof close button car caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Hide_Roof_Button_Caption(string value)
        {
            this.m_hide_roof_btn_cap = value;
        }

        /// <summary>
        /// Get the roof open button car caption
        /// </summary>
        /// <returns></returns>
        internal string Get_Show_Roof_Button_Caption()
        {
            return this.m_show_roof_btn_cap;
        }

        /// <summary>
        /// Set the roof open button car caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Show_Roof_Button_Caption(string value)
        {
            this.m_show_roof_btn_cap = value;
        }

        /// <summary>
        /// Get the side close button car caption
        /// </summary>
        /// <returns></returns>
        internal string Get_Hide_Side_Button_Caption()
        {
            return this.m_hide_side_btn_cap;
        }

        /// <summary>
        /// Set the side close button car caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Hide_Side_Button_Caption(string value)
        {
            this.m_hide_side_btn_cap = value;
        }

        /// <summary>
        /// Get the side open button car caption
        /// </summary>
        /// <returns></returns>
        internal string Get_Show_Side_Button_Caption()
        {
            return this.m_show_side_btn_cap;
        }

        /// <summary>
        /// Set the side open button car caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Show_Side_Button_Caption(string value)
        {
            this.m_show_side_btn_cap = value;
        }

        /// <summary>
        /// Get the seat close button car caption
        /// </summary>
        /// <returns></returns>
        internal string Get_Hide_Seat_Button_Caption()
        {
            return this.m_hide_seat_btn_cap;
        }

        /// <summary>
        /// Set the seat close button car caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Hide_Seat_Button_Caption(string value)
        {
            this.m_hide_seat_btn_cap = value;
        }

        /// <summary>
        /// Get the seat open button car caption
        /// </summary>
        /// <returns></returns>
        internal string Get_Show_Seat_Button_Caption()
        {
            return this.m_show_seat_btn_cap;
        }

        /// <summary>
        /// Set the seat open button car caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Show_Seat_Button_Caption(string value)
        {
            this.m_show_seat_btn_cap = value;
        }

        /// <summary>
        /// Get the deac close button car caption
        /// </summary>
        /// <returns></returns>
        internal string Get_Hide_Deac_Button_Caption()
        {
            return this.m_hide_deac_btn_cap;
        }

        /// <summary>
        /// Set the deac close button car caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Hide_Deac_Button_Caption(string value)
        {
            this.m_hide_deac_btn_cap = value;
        }

        /// <summary>
        /// Get the deac open button car caption
        /// </summary>
        /// <returns></returns>
        internal string Get_Show_Deac_Button_Caption()
        {
            return this.m_show_deac_btn_cap;
        }

        /// <summary>
        /// Set the deac open button car caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Show_Deac_Button_Caption(string value)
        {
            this.m_show_deac_btn_cap = value;
        }

        /// <summary>
        /// Get the info close button car caption
        /// </summary>
        /// <returns></returns>
        internal string Get_Hide_Info_Button_Caption()
        {
            return this.m_hide_info_btn_cap;
        }

        /// <summary>
        /// Set the info close button car caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Hide_Info_Button_Caption(string value)
        {
            this.m_hide_info_btn_cap = value;
        }

        /// <summary>
        /// Get the info open button car caption
        /// </summary>
        /// <returns></returns>
        internal string Get_Show_Info_Button_Caption()
        {
            return this.m_show_info_btn_cap;
        }

        /// <summary>
        /// Set the info open button car caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Show_Info_Button_Caption(string value)
        {
            this.m_show_info_btn_cap = value;
        }

        /// <summary>
        /// Get the legend close button car caption
        /// </summary>
        /// <returns></returns>
        internal string Get_Hide_Lgnd_Button_Caption()
        {
            return this.m_hide_lgnd_btn_cap;
        }

        /// <summary>
        /// Set the legend close button car caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Hide_Lgnd_Button_Caption(string value)
        {
            this.m_hide_lgnd_btn_cap = value;
        }

        /// <summary>
        /// Get the legend open button car caption
        /// </summary>
        /// <returns></returns>
        internal string Get_Show_Lgnd_Button_Caption()
        {
            return this.m_show_lgnd_btn_cap;
        }

        /// <summary>
        /// Set the legend open button car caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Show_Lgnd_Button_Caption(string value)
        {
            this.m_show_lgnd_btn_cap = value;
        }

        /// <summary>
        /// Get the fire close button car caption
        /// </summary>
        /// <returns></returns>
        internal string Get_Hide_Fire_Button_Caption()
        {
            return this.m_hide_fire_btn_cap;
        }

        /// <summary>
        /// Set the fire close button car caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Hide_Fire_Button_Caption(string value)
        {
            this.m_hide_fire_btn_cap = value;
        }

        /// <summary>
        /// Get the fire open button car caption
        /// </summary>
        /// <returns></returns>
        internal string Get_Show_Fire_Button_Caption()
        {
            return this.m_show_fire_btn_cap;
        }

        /// <summary>
        /// Set the fire open button car caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Show_Fire_Button_Caption(string value)
        {
            this.m_show_fire_btn_cap = value;
        }

        /// <summary>
        /// Get the water close button car caption
        /// </summary>
        /// <returns></returns>
        internal string Get_Hide_Water_Button_Caption()
        {
            return this.m_hide_water_btn_cap;
        }

        /// <summary>
        /// Set the water close button car caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Hide_Water_Button_Caption(string value)
        {
            this.m_hide_water_btn_cap = value;
        }

        /// <summary>
        /// Get the water open button car caption
        /// </summary>
        /// <returns></returns>
        internal string Get_Show_Water_Button_Caption()
        {
            return this.m_show_water_btn_cap;
        }

        /// <summary>
        /// Set the water open button car caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Show_Water_Button_Caption(string value)
        {
            this.m_show_water_btn_cap = value;
        }

        /// <summary>
        /// Get the recovery close button car caption
        /// </summary>
        /// <returns></returns>
        internal string Get_Hide_Recovery_Button_Caption()
        {
            return this.m_hide_recovery_btn_cap;
        }

        /// <summary>
        /// Set the recovery close button car caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Hide_Recovery_Button_Caption(string value)
        {
            this.m_hide_recovery_btn_cap = value;
        }

        /// <summary>
        /// Get the recovery open button car caption
        /// </summary>
        /// <returns></returns>
        internal string Get_Show_Recovery_Button_Caption()
        {
            return this.m_show_recovery_btn_cap;
        }

        /// <summary>
        /// Set the recovery open button car caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Show_Recovery_Button_Caption(string value)
        {
            this.m_show_recovery_btn_cap = value;
        }

        /// <summary>
        /// Get the license plate caption
        /// </summary>
        /// <returns></returns>
        internal string Get_License_Plate_Caption()
        {
            return this.m_license_plate_cap;
        }

        /// <summary>
        /// Set the license plate caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_License_Plate_Caption(string value)
        {
            this.m_license_plate_cap = value;
        }

        /// <summary>
        /// Get the VIN code caption
        /// </summary>
        /// <returns></returns>
        internal string Get_VIN_Code_Caption()
        {
            return this.m_vin_code_cap;
        }

        /// <summary>
        /// Set the VIN code caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_VIN_Code_Caption(string value)
        {
            this.m_vin_code_cap = value;
        }

        /// <summary>
        /// Get the fuel type caption
        /// </summary>
        /// <returns></returns>
        internal string Get_Fuel_Type_Caption()
        {
            return this.m_fuel_type_cap;
        }

        /// <summary>
        /// Set the fuel caption
        /// </summary>
        /// <param name="value"></param>
        internal void Set_Fuel_Type_Caption(string value)
        {
            this.m_fuel_type_cap = value;
        }

        internal string Get_Weight_Caption()
        {
            return m_weight_cap;
        }

        internal void Set_Weight_Caption(string value)
        {
            m_weight_cap = value;
        }

        /// <summary>
        /// Get the QUALARA Snapshot fuel type
        /// </summary>
        /// <returns></returns>
        internal string Get_QUALARA_FuelType()
        {
            return m_qualara_fuel_type;
        }

        /// <summary>
        /// Set the QUALARA snapshot fuel type
        /// </summary>
        /// <param name="value"></param>
        internal void Set_QUALARA_FuelType(string value)
        {
            m_qualara_fuel_type = value;
            // Fuel types are split on '+' and upper-cased, so "Petrol+LPG" becomes ["PETROL",
            // "LPG"]. Has_QUALARA_Fuel_Type needs this array set, which happens only through this
            // setter.
            m_qualara_fuel_types = value.Split(new char[] { '+' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.ToUpperInvariant()).ToArray();
        }

        /// <summary>
        /// Check if the QUALARA snapshot has a specific fuel type
        /// </summary>
        /// <param name="fuel_type"></param>
        /// <returns></returns>
        internal bool Has_QUALARA_Fuel_Type(string fuel_type)
        {
            string hlpStr = fuel_type.ToUpperInvariant();
            // The match is case-insensitive, because both sides are upper-cased with the invariant
            // culture.
            return m_qualara_fuel_types.Contains(hlpStr);
        }

        /// <summary>
        /// Generate SVG document
        /// </summary>
        /// <param name="svg_buf"></param>
        /// <returns></returns>
        internal int Generate_SVG_Document(StringBuilder svg_buf, Double vp_width, Double vp_height, Double vb_width, Double vb_height)
        {
            if( svg_buf == null ) {
                return CSVGGraphics.Errors.CSVGGCSVGD_OBJECT_NULL;
            }

            int retVal;
            // The scale factors must be set first, because the header, style sheet and groups that
            // follow use the viewport and translate values computed here.
            retVal = Set_Viewport_Scale_Factors(vp_width, vp_height, vb_width, vb_height);
            if( retVal != Constants.NO_ERROR ) {
                return retVal;
            }

            // Generate the SVG heading and width/height of the graph
            retVal = m_svg_header.Generate_SVG_Source(svg_buf, false, false, false);
            if( retVal != Constants.NO_ERROR ) {
                return retVal;
            }

            retVal = m_style_sheet.Generate_SVG_Source(this, svg_buf, false, false, false);
            if( retVal != Constants.NO_ERROR ) {
                return retVal;
            }

            // Print mode and partial SVG output omit the script, so the result has no interactive
            // buttons.
            if( this.m_complete_svg && !this.m_print_mode ) {
                // Generate the SVG inline Script
                retVal = m_svg_script.Generate_SVG_Source(svg_buf);
            }

            // retVal still holds the style sheet result when the script step is skipped.
            if( retVal != Constants.NO_ERROR ) {
                return retVal;
            }

            // Generate the content
            retVal = MainGroup.Generate_SVG_Source(svg_buf, false, false, false, null);
            if( retVal != Constants.NO_ERROR ) {
                return retVal;
            }

            // Generate the footer
            retVal = m_svg_footer.Generate_SVG_Source(svg_buf, false, false, false);
            return retVal;
        }   // Generate_SVG_Document

        /// <summary>
        /// Generate FO source from QUALARA MultiPlatform File
        /// </summary>
        /// <param name="fo_buf">FO File</param>
        /// <param name="svg_file">SVG Name File</param>
        /// <param name="pdf_pwd">PDF Owner Password</param>
        /// <returns></returns>
        internal int Generate_FO_Document(StringBuilder fo_buf, string svg_file, string pdf_pwd, List<SVG_ATT_PROPERTIES> att_tabel)
        {
            if (fo_buf == null)
            {
                return CSVGGraphics.Errors.CSVGG_GFOD_OBJECT_NULL;
            }

            // An empty attribute table produces no output and still reports success. A null table
            // throws here.
            if (att_tabel.Count <= 0)
            {
                return Constants.NO_ERROR;
            }

            return m_svg_att_info.Generate_FO_Source(this, fo_buf, svg_file, pdf_pwd, att_tabel);
        } // Generate_FO_Document

        /// <summary>
        /// Parse language specific PDF strings
        /// </summary>
        /// <param name="std_txt_airbag"></param>
        /// <param name="std_txt_beltpret"></param>
        /// <param name="std_txt_elec"></param>
        /// <param name="std_txt_glazing"></param>
        /// <param name="std_txt_hvelec"></param>
        /// <param name="std_txt_misc"></param>
        /// <param name="std_txt_reinf"></param>
        /// <param name="std_txt_hydrogen"></param>
        /// <param name="std_txt_airco"></param>
        /// <param name="linked_pdf_cleanup_string"></param>
        /// <returns></returns>
        internal int Parse_Language_Specific_PDF_Strings(string std_txt_airbag, string std_txt_beltpret, string std_txt_elec, string std_txt_glazing, string std_txt_hvelec, string std_txt_misc, string std_txt_reinf, string std_txt_hydrogen, string std_txt_airco, string linked_pdf_cleanup_string)
        {
            this.m_svg_att_info.Set_PDF_Header_Airbag(std_txt_airbag);
            this.m_svg_att_info.Set_PDF_Header_BeltPret(std_txt_beltpret);
            this.m_svg_att_info.Set_PDF_Header_Elec(std_txt_elec);
            this.m_svg_att_info.Set_PDF_Header_Glazing(std_txt_glazing);
            this.m_svg_att_info.Set_PDF_Header_HVElec(std_txt_hvelec);
            this.m_svg_att_info.Set_PDF_Header_Misc(std_txt_misc);
            this.m_svg_att_info.Set_PDF_Header_Reinf(std_txt_reinf);
            this.m_svg_att_info.Set_PDF_Header_Hydrogen(std_txt_hydrogen);
            this.m_svg_att_info.Set_PDF_Header_Airco(std_txt_airco);
            this.m_svg_att_info.Set_PDF_Linked_PDF_Cleanup_String(linked_pdf_cleanup_string);
            return Constants.NO_ERROR;
        }                                                                        // Parse_Language_Specific_PDF_Strings

        /// <summary>
        /// Get the number of QUALARA photos
        /// </summary>
        /// <param name="num_photos"></param>
        /// <returns></returns>
        internal int Get_Num_QUALARA_Photos(out int num_photos)
        {
            long buf_size;
            return this.Get_Num_QUALARA_Photos(out num_photos, out buf_size);
        }    // Get_Num_QUALARA_Photos

        /// <summary>
        /// Get the number of QUALARA photos
        /// </summary>
        /// <param name="num_photos"></param>
        /// <param name="buf_size"></param>
        /// <returns></returns>
        internal int Get_Num_QUALARA_Photos(out int num_photos, out long buf_size)
        {
            num_photos = 0;
            buf_size = 0;

            bool found;
            int retVal;
            CSVGGroup child_group;
            retVal = MainGroup.Find_Child_Group(Constants.IDS_SVG_ID_GRP_PICT, out child_group, out found);

            if (retVal != Constants.NO_ERROR)
            {
                return retVal;
            }

            if (found == false)
            {
                return Constants.NO_ERROR;
            }

            if (child_group == null)
            {
                return CSVGGraphics.Errors.CSVGGGNCP_OBJECT_NULL;
            }

            foreach (KeyValuePair<string, CSVGGroup> kvp in child_group.Get_Group_Map())
            {
                CSVGGroup grp = kvp.Value;
                if (grp == null)
                {
                    return CSVGGraphics.Errors.CSVGGGNCP_OBJECT_NULL_3;
                }

                List<CSVGReference> refArr = grp.Get_SVG_Ref_Array();
                // A photo is counted only when its reference has an ID and is an image reference.
                // buf_size sums their buffer sizes.
                for (int i = -1; ++i < refArr.Count;)
                {
                    CSVGReference the_ref = refArr[i];
                    if (the_ref == null)
                    {
                        return CSVGGraphics.Errors.CSVGGGNCP_OBJECT_NULL_5;
                    }

                    if (!string.IsNullOrEmpty(the_ref.Get_Ref_Id()) && the_ref.Get_Type() == SVGShape.IMAGE_REF)
                    {
                        found = true;
                        ++num_photos;
                        CSVGImage svg_img = the_ref as CSVGImage;
                        if (svg_img == null)
                        {
                            return CSVGGraphics.Errors.CSVGGECRSPF2_OBJECT_NULL6;
                        }

                        buf_size += svg_img.Get_Buf_Size();
                    }
                }
            }

            return Constants.NO_ERROR;
        }   // Get_Num_QUALARA_Photos

        /// <summary>
        /// Export the QUALARA photo file data
        /// </summary>
        /// <param name="file_path"></param>
        /// <returns></returns>
        internal int Export_QUALARA_Photo_File_Data(string file_path = "")
        {
            int retVal;
            CSVGGroup child_group;
            Boolean found;

            retVal = MainGroup.Find_Child_Group(Constants.IDS_SVG_ID_GRP_PICT, out child_group, out found);
            if (retVal != Constants.NO_ERROR)
            {
                return retVal;
            }

            if (found == false)
            {
                return Constants.NO_ERROR;
            }

            // A null group here only sets retVal, and the loop below then dereferences it.
            if (child_group == null)
            {
                retVal = CSVGGraphics.Errors.CSVGGECRSPF_OBJECT_NULL;
            }

            // An empty argument falls back to the stored photo path.
            string the_path = string.IsNullOrEmpty(file_path) ? this.m_photo_path : file_path;
            foreach (KeyValuePair<string, CSVGGroup> kvp in child_group.Get_Group_Map())
            {
                List<CSVGReference> refArr = kvp.Value.Get_SVG_Ref_Array();
                if (refArr == null)
                {
                    return CSVGGraphics.Errors.CSVGGECRSPF_OBJECT_NULL4;
                }

                foreach (CSVGReference the_ref in refArr)
                {
                    if (string.IsNullOrEmpty(the_ref.Get_Ref_Id()) || the_ref.Get_Type() != SVGShape.IMAGE_REF)
                    {
                        continue;
                    }

                    CSVGImage svg_image = the_ref as CSVGImage;
                    if (svg_image == null)
                    {
                        return CSVGGraphics.Errors.CSVGGECRSPF_OBJECT_NULL6;
                    }

                    retVal = svg_image.Export_Photo_File_Buffer(the_path);
                    if (retVal != Constants.NO_ERROR)
                    {
                        return retVal;
                    }
                }
            }

            return Constants.NO_ERROR;
        }   // Export_QUALARA_Photo_File_Data

        /// <summary>
        /// Hands out the data of the photo whose reference id is photo_id. buffer stays null when
        /// the sheet has no photo group or no photo with that id.
        /// </summary>
        internal int Export_QUALARA_Photo_File_Data(string photo_id, out byte[] buffer)
        {
            buffer = null;
            int retVal = MainGroup.Find_Child_Group(Constants.IDS_SVG_ID_GRP_PICT, out CSVGGroup child_group, out bool found);
            if (retVal != Constants.NO_ERROR || !found)
            {
                return retVal;
            }

            if (child_group == null)
            {
                return CSVGGraphics.Errors.CSVGGECRSPF_OBJECT_NULL;
            }

            foreach (KeyValuePair<string, CSVGGroup> kvp in child_group.Get_Group_Map())
            {
                List<CSVGReference> refArr = kvp.Value.Get_SVG_Ref_Array();
                if (refArr == null)
                {
                    return CSVGGraphics.Errors.CSVGGECRSPF_OBJECT_NULL4;
                }

                foreach (CSVGReference the_ref in refArr)
                {
                    if (the_ref.Get_Type() != SVGShape.IMAGE_REF || the_ref.Get_Ref_Id() != photo_id)
                    {
                        continue;
                    }

                    CSVGImage svg_image = the_ref as CSVGImage;
                    if (svg_image == null)
                    {
                        return CSVGGraphics.Errors.CSVGGECRSPF_OBJECT_NULL6;
                    }

                    buffer = svg_image.m_photo_buf;
                    return Constants.NO_ERROR;
                }
            }

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Lists the reference ids (file names) of the photos, counted the same way as
        /// Get_Num_QUALARA_Photos.
        /// </summary>
        internal int Get_QUALARA_Photo_Names(out List<string> photo_names)
        {
            photo_names = new List<string>();
            int retVal = MainGroup.Find_Child_Group(Constants.IDS_SVG_ID_GRP_PICT, out CSVGGroup child_group, out bool found);
            if (retVal != Constants.NO_ERROR || !found)
            {
                return retVal;
            }

            if (child_group == null)
            {
                return CSVGGraphics.Errors.CSVGGGNCP2_OBJECT_NULL;
            }

            foreach (KeyValuePair<string, CSVGGroup> kvp in child_group.Get_Group_Map())
            {
                if (kvp.Value == null)
                {
                    return CSVGGraphics.Errors.CSVGGGNCP2_OBJECT_NULL_3;
                }

                foreach (CSVGReference the_ref in kvp.Value.Get_SVG_Ref_Array())
                {
                    if (the_ref == null)
                    {
                        return CSVGGraphics.Errors.CSVGGGNCP2_OBJECT_NULL_5;
                    }

                    if (!string.IsNullOrEmpty(the_ref.Get_Ref_Id()) && the_ref.Get_Type() == SVGShape.IMAGE_REF)
                    {
                        photo_names.Add(the_ref.Get_Ref_Id());
                    }
                }
            }

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Remove the QUALARA photo file data
        /// </summary>
        /// <param name="file_path"></param>
        /// <returns></returns>
        internal int Remove_QUALARA_Photo_File_Data(string file_path = "")
        {
            int retVal;
            CSVGGroup child_group;
            Boolean found;

            // get the QUALARA Vehicle Photo group
            retVal = MainGroup.Find_Child_Group(Constants.IDS_SVG_ID_GRP_PICT, out child_group, out found);
            if (retVal != Constants.NO_ERROR)
            {
                return retVal;
            }

            if (found == false)
            {
                return Constants.NO_ERROR;
            }

            if (child_group == null)
            {
                return CSVGGraphics.Errors.CSVGGRCRSPF_OBJECT_NULL;
            }

            String the_path = String.IsNullOrEmpty(file_path) ? this.m_photo_path : file_path;
            foreach (KeyValuePair<string, CSVGGroup> kvp in child_group.Get_Group_Map())
            {
                // In the vehicle file all file path refs should be unique

                CSVGGroup svg_grp = kvp.Value;
                if (svg_grp == null)
                {
                    return CSVGGraphics.Errors.CSVGGRCRSPF_OBJECT_NULL3;
                }

                List<CSVGReference> refArr = svg_grp.Get_SVG_Ref_Array();
                foreach (CSVGReference the_ref in refArr)
                {
                    if (String.IsNullOrEmpty(the_ref.Get_Ref_Id()) || the_ref.Get_Type() != SVGShape.IMAGE_REF)
                    {
                        continue;
                    }

                    CSVGImage svg_image = the_ref as CSVGImage;
                    if (svg_image == null)
                    {
                        return CSVGGraphics.Errors.CSVGGRCRSPF_OBJECT_NULL6;
                    }

                    retVal = svg_image.Remove_Photo_File(the_path);
                    if (retVal != Constants.NO_ERROR)
                    {
                        return retVal;
                    }
                }
            }

            return Constants.NO_ERROR;
        }   // Remove_QUALARA_Photo_File_Data

        /// <summary>
        /// Updates the specified reference component depending on the option type
        /// O option, S standard or blank: no option string
        /// </summary>
        /// <param name="the_ref"></param>
        /// <param name="option_type"></param>
        /// <returns></returns>
        internal int Update_Ref_Attribute_Window_Title_With_Option_Type(CSVGReference the_ref, char option_type = ' ')
        {
            List<SVG_EVENT> event_arr = null;
            List<CSVGShape> shape_arr = null;
            string aw_str, title_str;
            CSVGGroup aw_grp = null;
            CSVGShape aw_text_label = null;
            CSVGAttText svg_Text = null;
            string the_opt_str = string.Empty;
            int i, j, retVal;
            Boolean found, found_title;

            retVal = Constants.NO_ERROR;
            if (the_ref == null)
            {
                return CSVGGraphics.Errors.CSVGGURAWT_OBJECT_NULL;
            }

            event_arr = the_ref.Get_SVG_Events().Get_Event_Array();
            if (event_arr == null)
            {
                return CSVGGraphics.Errors.CSVGGURAWT_OBJECT_NULL2;
            }

            if (event_arr.Count == 0)
            {
                return Constants.NO_ERROR;
            }

            i = -1;

            title_str = Constants.IDS_ATT_WND_TITLE_SEARCH_STR;

            // determine the option string
            if( !string.IsNullOrEmpty(this.m_option_string)) {
                the_opt_str = this.m_option_string;
            }
            else {
                switch (Get_QUALARA_Locale()) {
                    case QUALARALocale.LOC_NLD:
                        the_opt_str = Constants.IDS_QUALARA_COMPONENT_TYPE_OPTION_NLD;
                        break;

                    default:
                    case QUALARALocale.LOC_ENU:
                        the_opt_str = Constants.IDS_QUALARA_COMPONENT_TYPE_OPTION_ENU;
                        break;

                    case QUALARALocale.LOC_GER:
                        the_opt_str = Constants.IDS_QUALARA_COMPONENT_TYPE_OPTION_GER;
                        break;

                    case QUALARALocale.LOC_FRA:
                        the_opt_str = Constants.IDS_QUALARA_COMPONENT_TYPE_OPTION_FRA;
                        break;

                    case QUALARALocale.LOC_ESP:
                        the_opt_str = Constants.IDS_QUALARA_COMPONENT_TYPE_OPTION_ESP;
                        break;

                    case QUALARALocale.LOC_POR:
                        the_opt_str = Constants.IDS_QUALARA_COMPONENT_TYPE_OPTION_POR;
                        break;

                    case QUALARALocale.LOC_ITA:
                        the_opt_str = Constants.IDS_QUALARA_COMPONENT_TYPE_OPTION_ITA;
                        break;

                    case QUALARALocale.LOC_POL:
                        the_opt_str = Constants.IDS_QUALARA_COMPONENT_TYPE_OPTION_POL;
                        break;

                    case QUALARALocale.LOC_CZE:
                        the_opt_str = Constants.IDS_QUALARA_COMPONENT_TYPE_OPTION_CZE;
                        break;

                    case QUALARALocale.LOC_SWE:
                        the_opt_str = Constants.IDS_QUALARA_COMPONENT_TYPE_OPTION_SWE;
                        break;

                    case QUALARALocale.LOC_DAN:
                        the_opt_str = Constants.IDS_QUALARA_COMPONENT_TYPE_OPTION_DAN;
                        break;

                    case QUALARALocale.LOC_NOR:
                        the_opt_str = Constants.IDS_QUALARA_COMPONENT_TYPE_OPTION_NOR;
                        break;

                    case QUALARALocale.LOC_FIN:
                        the_opt_str = Constants.IDS_QUALARA_COMPONENT_TYPE_OPTION_FIN;
                        break;

                    case QUALARALocale.LOC_HUN:
                        the_opt_str = Constants.IDS_QUALARA_COMPONENT_TYPE_OPTION_HUN;
                        break;

                    case QUALARALocale.LOC_HRV:
                        the_opt_str = Constants.IDS_QUALARA_COMPONENT_TYPE_OPTION_HRV;
                        break;

                    case QUALARALocale.LOC_HEB:
                        the_opt_str = Constants.IDS_QUALARA_COMPONENT_TYPE_OPTION_HEB;
                        break;

                    case QUALARALocale.LOC_SLV:
                        the_opt_str = Constants.IDS_QUALARA_COMPONENT_TYPE_OPTION_SLV;
                        break;

                    case QUALARALocale.LOC_RUS:
                        the_opt_str = Constants.IDS_QUALARA_COMPONENT_TYPE_OPTION_RUS;
                        break;

                    case QUALARALocale.LOC_ARA:
                        the_opt_str = Constants.IDS_QUALARA_COMPONENT_TYPE_OPTION_ARA;
                        break;

                    case QUALARALocale.LOC_UKR:
                        the_opt_str = Constants.IDS_QUALARA_COMPONENT_TYPE_OPTION_UKR;
                        break;
                }
            }

            while ((++i) < event_arr.Count && retVal == Constants.NO_ERROR)
            {
                if (event_arr[i].m_type != SVGEvent.ON_CLICK && event_arr[i].m_type != SVGEvent.ON_MOUSE_DOWN)
                {
                    continue;
                }

                if (event_arr[i].m_func != SVGEventFunc.SHOW_ATTRIBUTES)
                {
                    continue;
                }

                //
                // Name of associated attribute window group: "'aw_name', 0, #type = textid#"
                //
                aw_str = event_arr[i].m_parameters.Substring(1);
                // The parameter string looks like "'aw_name', 0, ...". Skipping the first quote
                // and cutting at the next quote or comma gives the window group name. A string
                // with neither character makes j equal -1, and Substring then throws.
                j = aw_str.IndexOfAny("\',".ToCharArray());
                aw_str = aw_str.Substring(0, j);

                if (aw_str.Length == 0)
                {
                    return CSVGGraphics.Errors.CSVGGURAWT_INVALID_NAME;
                }

                retVal = Get_Main_Group().Find_Child_Group(aw_str, out aw_grp, out found);
                if (retVal != Constants.NO_ERROR)
                {
                    return retVal;
                }

                if (!found)
                {
                    return CSVGGraphics.Errors.CSVGGURAWT_AW_NOT_FOUND;
                }

                if (aw_grp == null)
                {
                    return CSVGGraphics.Errors.CSVGGURAWT_OBJECT_NULL3;
                }

                shape_arr = aw_grp.Get_Shape_Array();
                if (shape_arr == null)
                {
                    return CSVGGraphics.Errors.CSVGGURAWT_OBJECT_NULL4;
                }

                j = -1;
                found_title = false;

                // Only the first shape whose ID contains the title search string is updated.
                // found_title ends the inner loop for that window.
                while ((++j) < shape_arr.Count && retVal == Constants.NO_ERROR && !found_title)
                {
                    aw_text_label = shape_arr[j];
                    if (aw_text_label == null)
                    {
                        return CSVGGraphics.Errors.CSVGGURAWT_OBJECT_NULL5;
                    }

                    // Optional Test: Search string name of the attribute wnd title
                    // Only look at this item if its name is in fact the attribute window title
                    if (aw_text_label.Get_Id().IndexOf(title_str) == -1)
                    {
                        continue;
                    }

                    found_title = true;
                    svg_Text = aw_text_label as CSVGAttText;

                    if (svg_Text == null)
                    {
                        return CSVGGraphics.Errors.CSVGGURAWT_OBJECT_NULL6;
                    }
                    // Any option type other than 'O', ' ' or 'S' leaves the title suffix
                    // unchanged.
                    switch (option_type) {

                        case 'O':
                            svg_Text.Set_Optional_String(the_opt_str);
                            break;

                        case ' ':
                        case 'S':
                            svg_Text.Set_Optional_String(string.Empty);
                            break;
                    }
                } // while
            } // while

            return Constants.NO_ERROR;

        }   // Update_Ref_Attribute_Window_Title_With_Option_Type

        /// <summary>
        /// Get the component list
        /// </summary>
        /// <returns></returns>
        internal List<string> Get_Component_List()
        {
            return this.m_comp_list;
        }

        /// <summary>
        /// Get all enabled attribute window properties
        /// </summary>
        /// <param name="att_tabel"></param>
        /// <returns></returns>
        internal int Get_AW_Properties(List<SVG_ATT_PROPERTIES> att_tabel)
        {
            // Make first all properties from the att_info group (access in normal shape)
            int retVal = this.Get_IntroView_Text(att_tabel);
            if (retVal != Constants.NO_ERROR) {
                return retVal;
            }
            retVal = this.Get_Deactivation_Properties(att_tabel);
            if (retVal != Constants.NO_ERROR) {
                return retVal;
            }
            retVal = this.Get_Fire_Properties(att_tabel);
            if (retVal != Constants.NO_ERROR) {
                return retVal;
            }
            retVal = this.Get_Water_Properties(att_tabel);
            if (retVal != Constants.NO_ERROR) {
                return retVal;
            }
            retVal = this.Get_Recovery_Properties(att_tabel);
            if (retVal != Constants.NO_ERROR) {
                return retVal;
            }

            // Make now all properties of the attribute windows (access via groups)
            List<string> enabled_attwindows_list = new List<string>();
            List<string> enabled_dangerizones_list = new List<string>();
            retVal = MainGroup.Get_Enabled_AW_References(enabled_attwindows_list, enabled_dangerizones_list);
            if (retVal != Constants.NO_ERROR) {
                return retVal;
            }
            if (enabled_attwindows_list.Count == 0) {
                return Constants.NO_ERROR;
            }

            // Loop through all enabled attribute windows
            foreach (string qualara_items in enabled_attwindows_list) {
                CSVGGroup the_grp;
                bool found;
                retVal = MainGroup.Find_Child_Group(qualara_items, out the_grp, out found);
                if (retVal != Constants.NO_ERROR) {
                    return retVal;
                }
                if (!found || the_grp == null) {
                    return CSVGGraphics.Errors.CSVGG_GAWP_CHILD_GROUP_NOT_FOUND;
                }

                SVG_ATT_PROPERTIES att_prop = new SVG_ATT_PROPERTIES();
                att_prop.m_att_type = Get_Att_Type_By_Group_Id(the_grp.Get_Id());
                att_prop.m_att_groupname = the_grp.Get_Id();

                // Get attribute dangerzone properties and delete them from the enabled dangerzone list
                retVal = Get_AW_Dangerz_Properties(att_prop, enabled_dangerizones_list);
                if (retVal != Constants.NO_ERROR) {
                    return retVal;
                }
                // With and without DangerZ - PromptType '1', '2'
                retVal = Get_Text_From_Group(the_grp, att_prop);
                if (retVal != Constants.NO_ERROR) {
                    return retVal;
                }
                // After the PromptText because Links need also the PromptText
                retVal = Check_References_To_Links(the_grp, att_prop);
                if (retVal != Constants.NO_ERROR) {
                    return retVal;
                }

                // Get all pictures and pdfs
                retVal = Get_Picture_Properties_From_Group(the_grp, att_prop);

                // Entries are appended in the order intro view, deactivation, fire, water,
                // recovery, then enabled attribute windows.
                att_tabel.Add(att_prop);
            }

            return Constants.NO_ERROR;
        }   // Get_AW_Properties

        /// <summary>
        /// Gets attribut type by group id
        /// </summary>
        /// <param name="group_id"></param>
        /// <returns></returns>
        internal SVGCompType Get_Att_Type_By_Group_Id(string group_id)
        {
            // Prefix order matters. "grp-AW-ELECTRO" is tested before "grp-AW-HVELECTRO", and the
            // strings differ, so neither prefix shadows the other. A new prefix that is a prefix
            // of an existing one must be placed after it.
            if (group_id.StartsWith("grp-AW-AIRBAG")) {   // Constants.IDS_SVG_ID_GRP_AW_AIRBAG
                return SVGCompType.AIRBAG;
            }
            if (group_id.StartsWith("grp-AW-ELECTRO")) {  // Constants.IDS_SVG_ID_GRP_AW_ELECTRO
                return SVGCompType.ELECTRO;
            }
            if (group_id.StartsWith("grp-AW-HVELECTRO")) {    // Constants.IDS_SVG_ID_GRP_AW_HVELECTRO
                return SVGCompType.HVELECTRO;
            }
            if (group_id.StartsWith("grp-AW-BELTPRET")) { // Constants.IDS_SVG_ID_GRP_AW_BELTPRET
                return SVGCompType.BELTPRET;
            }
            if (group_id.StartsWith("grp-AW-MISC")) {     // Constants.IDS_SVG_ID_GRP_AW_MISC
                return SVGCompType.MISC;
            }
            // Alternative fuel windows are reported as MISC.
            if (group_id.StartsWith("grp-AW-ALTFUEL")) {  // Constants.IDS_SVG_ID_GRP_AW_ALTFUEL
                return SVGCompType.MISC;
            }
            if (group_id.StartsWith("grp-AW-REINF")) {    // Constants.IDS_SVG_ID_GRP_AW_REINF
                return SVGCompType.REINFORCE;
            }
            if (group_id.StartsWith("grp-AW-WIN")) {      // Constants.IDS_SVG_ID_GRP_AW_WINDOW
                return SVGCompType.GLAZING;
            }
            if (group_id.StartsWith("grp-AW-RSA")) {    // Constants.IDS_SVG_ID_GRP_AW_RSA
                return SVGCompType.RSA;
            }
            if (group_id.StartsWith("grp-AW-HYDROGEN")) {     // Constants.IDS_SVG_ID_GRP_AW_HYDROGEN
                return SVGCompType.HYDROGEN;
            }
            if (group_id.StartsWith("grp-AW-AIRCO")) {       // Constants.IDS_SVG_ID_GRP_AW_AIRCO
                return SVGCompType.AIRCO;
            }

            // Wrong ItemType? Should never happen
            return SVGCompType.SVG_COMP_TYPE_UNKNOWN;
        } // Get_Att_Type_By_Group_Id

        //--------------------------------------------- End of Get Attribute Properties  ---------------------------------------------



        /*
        ------------------------------------------------------------
                METHODS FOR THE CSVG MAIN GRAPH !!
        ------------------------------------------------------------
        */

        #region MAIN GRAPH METHODS

        /****************************
         * CSVGGraphics Set Methodes
         ***************************/

        /// <summary>
        /// Sets the viewport scale factor depending on the aspect ratio
        /// </summary>
        /// <param name="vp_width"></param>
        /// <param name="vp_height"></param>
        /// <param name="vb_width"></param>
        /// <param name="vb_height"></param>
        /// <returns></returns>
        internal int Set_Viewport_Scale_Factors(double vp_width = 0.0, double vp_height = 0.0, double vb_width = 0.0, double vb_height = 0.0)
        {
            Double xShift;      // x-shift of the attribute menu
            Double yShift;      // y-shift of the attribute menu
            Double vehGraphScaleX;  // x-scale factor of the car
            Double vehGraphScaleY;  // y-scale factor of the car
            Double the_dx;      // x-scale factor of the main group
            Double the_dy;      // y-scale factor of the main group
            Double viewportHeight;
            Double viewportWidth;
            Double menuWidth = Constants.SVG_QUALARA_COMPONENT_MENU_BUTTON_WIDTH + Constants.SVG_QUALARA_MENU_BUTTON_WIDTH + 2.0 * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN;
            Double menuHeight = (3.0 * (Constants.SVG_QUALARA_MENU_BUTTON_HEIGHT + 3.0 * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN)) + (2.0 * Constants.SVG_QUALARA_MENU_BUTTON_MARGIN);
            Double headerHeight = Constants.SVG_QUALARA_HEADER_HEIGHT;

            // String title for checking the Compact QUALARA header
            string the_title = "the_title";

            if (vp_width > 0.0 && vp_height > 0.0) {
                // Default values
                m_svg_header.Set_View_Port_Height(Constants.VEHICLE_GRAPH_HEIGHT);
                m_svg_header.Set_View_Port_Width(Constants.VEHICLE_GRAPH_WIDTH);
                // View Box is in user coordinates and viewport is in CSS pixels
                m_svg_header.Set_View_Box_Lower_Left(new CSVGPoint(this, 0.0, 0.0));
                m_svg_header.Set_View_Box_Upper_Right(new CSVGPoint(this, Constants.VEHICLE_GRAPH_WIDTH, Constants.VEHICLE_GRAPH_HEIGHT));

                MainGroup.Set_Translate(0.0, Constants.VEHICLE_GRAPH_HEIGHT);
                m_scale_ratio = 0.0;
                m_x_scale_factor = 1.0;
                m_y_scale_factor = 1.0;
                m_orientation = SVGOrientation.LANDSCAPE;

                m_menu_shift.m_x = 0.0; m_menu_shift.m_y = 0.0;
                m_header_shift.m_x = 0.0; m_header_shift.m_y = 0.0;
                m_footer_shift.m_x = 0.0; m_footer_shift.m_y = 0.0;
                m_white_space.m_x = 0.0; m_white_space.m_y = 0.0;

                viewportHeight = m_svg_header.Get_View_Port_Height();
                viewportWidth = m_svg_header.Get_View_Port_Width();
                // Viewport heights within 0.05 of 210 snap to VEHICLE_GRAPH_HEIGHT, so small float
                // drift from a stored file does not change the computed ratio. The width check
                // below does the same for 297.
                if (viewportHeight > 209.95 && viewportHeight < 210.05) {
                    viewportHeight = Constants.VEHICLE_GRAPH_HEIGHT;
                }
                if (viewportWidth > 296.95 && viewportWidth < 297.05) {
                    viewportWidth = Constants.VEHICLE_GRAPH_WIDTH;
                }

                double viewBoxHeight = m_svg_header.Get_View_Box_Height();
                double viewBoxWidth = m_svg_header.Get_View_Box_Width();
                if (viewBoxHeight > 209.95 && viewBoxHeight < 210.05) {
                    viewBoxHeight = Constants.VEHICLE_GRAPH_HEIGHT;
                }
                if (viewBoxWidth > 296.95 && viewBoxWidth < 297.05) {
                    viewBoxWidth = Constants.VEHICLE_GRAPH_WIDTH;
                }

                Double translateX, translateY;
                MainGroup.Get_Translate(out translateX, out translateY);
                if ((translateX < 0.02) && (translateX > -0.02)) {
                    translateX = 0.0;
                }
                if (translateY > 209.95 && translateY < 210.05) {
                    translateY = Constants.VEHICLE_GRAPH_HEIGHT;
                }

                // Calculate the scale ratio
                if (m_scale_ratio <= 0.0) {
                    // A scale ratio of zero or less means no ratio is known yet. It is taken from
                    // the viewport, and the stored scale factors are used unchanged.
                    m_scale_ratio = viewportHeight / viewportWidth;
                    vehGraphScaleX = m_x_scale_factor;
                    vehGraphScaleY = m_y_scale_factor;
                }
                // Portrait
                else if (m_scale_ratio > 1.0) {
                    vehGraphScaleX = m_x_scale_factor;
                    // Portrait (ratio above 1): the Y scale is derived from X. For example, X 1.0
                    // with ratio 1.5 gives Y 1.5.
                    vehGraphScaleY = vehGraphScaleX * m_scale_ratio;
                }
                // Landscape
                else {
                    vehGraphScaleY = m_y_scale_factor;
                    // Landscape: the X scale is derived from Y. For example, Y 0.7 with ratio 0.7
                    // gives X 1.0.
                    vehGraphScaleX = vehGraphScaleY / m_scale_ratio;
                }

                // Calculate and set the x and y scale factor from the vp_width reference value
                double sx = vehGraphScaleX * (vp_width / viewportWidth);
                double sy = vehGraphScaleY * (vp_height / viewportHeight);
                // A zero scale on either axis leaves the group translate, the header and the scale
                // factors untouched, and still reports success.
                if( sx == 0.0 || sy == 0.0 ) {
                    return Constants.NO_ERROR;
                }

                the_dx = sx;
                // Math.Abs keeps the Y scale positive even when the stored Y factor is negative.
                the_dy = Math.Abs(sy);

                // calculate the scale ratio
                m_scale_ratio = the_dy / the_dx;

                // heigher than wide
                if (m_scale_ratio > 1.0) the_dy = the_dx;
                else the_dx = the_dy;

                // Calculate x and y translate
                xShift = translateX / Math.Abs(vehGraphScaleX) * sx;
                // The shift is computed with the unequalised sx before m_x_scale_factor is
                // overwritten. Swapping these two lines would change the translate.
                m_x_scale_factor = the_dx;
                yShift = translateY / Math.Abs(vehGraphScaleY) * sy;
                m_y_scale_factor = the_dy;
            }
            else {
                // CSVG displayed in a web browser
                viewportWidth = m_svg_header.Get_View_Port_Width();
                viewportHeight = m_svg_header.Get_View_Port_Height();
                double viewBoxHeight = m_svg_header.Get_View_Box_Height();
                double viewBoxWidth = m_svg_header.Get_View_Box_Width();

                Double translateX, translateY;
                MainGroup.Get_Translate(out translateX, out translateY);

                // Calculate the scale ratio
                if (m_scale_ratio <= 0.0) {
                    m_scale_ratio = viewportHeight / viewportWidth;
                    vehGraphScaleX = m_x_scale_factor;
                    vehGraphScaleY = m_y_scale_factor;
                }
                // Portrait
                else if (m_scale_ratio > 1.0) {
                    vehGraphScaleX = m_x_scale_factor;
                    vehGraphScaleY = vehGraphScaleX * m_scale_ratio;
                }
                // Landscape
                else {
                    vehGraphScaleY = m_y_scale_factor;
                    vehGraphScaleX = vehGraphScaleY / m_scale_ratio;
                }

                // Updating x and y shift with relativ screen factor
                the_dx = 1.0 / vehGraphScaleX;
                the_dy = 1.0 / vehGraphScaleY;
                xShift = translateX * the_dx;
                yShift = translateY * the_dy;
                m_x_scale_factor = 1.0;
                m_y_scale_factor = 1.0;

                MainGroup.Set_Translate(xShift, yShift);
                MainGroup.Set_Scale_Factor(1.0, 1.0);

                // Set the vp_width and vp_height to compute the white spaces
                vp_width = viewportWidth * the_dx;
                vp_height = viewportHeight * the_dy;
                // View Box is in user coordinates and viewport is in CSS pixels
                vb_width = vp_width;
                vb_height = vp_height;
                // A ratio of -1 makes the next call recompute the ratio from the viewport.
                m_scale_ratio = -1.0;
            }

            // From here on the portrait or landscape layout is chosen by comparing the requested
            // aspect ratio with two thresholds. The square threshold puts the menu below the
            // vehicle graph; the landscape threshold puts the menu beside it.
            if (vp_width > 0.0 && vp_height > 0.0 && m_complete_svg) {
                // Compute the white spaces for the QUALARA menu and window buttons
                // White space is in SVG units and not in CSS pixel
                // White space only for landscape or square shape. In portrait mode the QUALARA menu is appendix to the vehicle image
                if (m_include_qualara_footer) {
                    // The compact header is only shown if there is a footer
                    if (!m_include_qualara_header) {
                        // With a footer but no header, a compact header is forced on, so the
                        // header flags change as a side effect of this call.
                        headerHeight = Constants.SVG_QUALARA_COMPACT_HEADER_HEIGHT;
                        m_include_qualara_header = true;
                        m_compact_qualara_header = true;
                    }
                    // Hide vehicle file info
                    else if (!string.IsNullOrEmpty(m_svg_header.Get_Title()) && m_svg_header.Get_Title() != the_title && m_svg_header.Get_Title() != Constants.IDS_SVG_DEFAULT_TITLE) {
                        m_compact_qualara_header = false;
                    }
                    // Show vehicle file info
                    else {
                        m_compact_qualara_header = true;
                        headerHeight = Constants.SVG_QUALARA_COMPACT_HEADER_HEIGHT;
                    }
                }

                double ratioSquare;     // Square
                double ratioLandscape;  // Landscape

                // Example ratio: with a graph height H, menu height M, header Hh and footer F over
                // width W, ratioSquare is (H + M + Hh + F) / W. A viewport at least this tall gets
                // a portrait layout.
                ratioSquare = (viewportHeight + menuHeight + (m_include_qualara_header ? headerHeight : 0.0) + (m_include_qualara_footer ? Constants.SVG_QUALARA_FOOTER_HEIGHT : 0.0)) / viewportWidth;
                ratioLandscape = (viewportHeight + (m_include_qualara_header ? headerHeight : 0.0) + (m_include_qualara_footer ? Constants.SVG_QUALARA_FOOTER_HEIGHT : 0.0)) / (viewportWidth + menuWidth);
                double viewport_ratio = vp_height / vp_width;
                double vehicle_ratio = ((double)Constants.VEHICLE_GRAPH_HEIGHT / (double)Constants.VEHICLE_GRAPH_WIDTH);

                // -------------------------- PORTRAIT --------------------------
                if (viewport_ratio >= ratioSquare) {
                    m_orientation = SVGOrientation.PORTRAIT;

                    m_menu_shift.m_x = 0.0;
                    // Y-shift (Height is in SVG world units. vp_height and viewBoxHeight are in CSS pixel and not in SVG world style.)
                    m_menu_shift.m_y = viewport_ratio * viewportWidth - ((m_include_qualara_header ? headerHeight : 0.0) + (m_include_qualara_footer ? Constants.SVG_QUALARA_FOOTER_HEIGHT : 0.0) + viewportHeight + menuHeight);
                    yShift = (viewportHeight + (m_include_qualara_header ? headerHeight : 0.0)) * m_y_scale_factor;
                    m_footer_shift.m_y = -menuHeight - m_menu_shift.m_y;
                }
                // -------------------------- PORTRAIT -------------------------- SPECIAL
                else if (viewport_ratio < ratioSquare && viewport_ratio > vehicle_ratio) {
                    m_orientation = SVGOrientation.PORTRAIT;

                    // Only y-shift
                    yShift = (viewportHeight + (m_include_qualara_header ? headerHeight : 0.0)) * m_y_scale_factor;
                    double translateX = vb_height / ratioSquare;

                    // Horizontal padding, scaled back by vb_width / translateX. Twice this value
                    // is added to the view box width on the next line.
                    xShift = (vb_width - translateX) / 2.0 * (vb_width / translateX);
                    vb_width += 2.0 * xShift;
                    if (m_include_qualara_footer) {
                        m_header_shift.m_x = -xShift / m_x_scale_factor;
                    }
                    else {
                        m_header_shift.m_x = 0.0;
                    }
                    m_footer_shift.m_x = -xShift / m_x_scale_factor;
                    m_footer_shift.m_y = -menuHeight;
                }
                // -------------------------- LANDSCAPE --------------------------
                // Special for square shapes
                else if (viewport_ratio <= vehicle_ratio && viewport_ratio > ratioLandscape) {
                    m_orientation = SVGOrientation.LANDSCAPE;

                    m_x_scale_factor = vp_width / (viewportWidth + menuWidth);
                    m_y_scale_factor = m_x_scale_factor;
                    the_dx = m_x_scale_factor;
                    the_dy = m_y_scale_factor;
                    vb_height = (viewportHeight + (m_include_qualara_header ? headerHeight : 0.0)) * m_y_scale_factor;

                    // Spare vertical space is split evenly. The header moves down by half, and the
                    // footer moves up by the same amount.
                    m_header_shift.m_y = ((vp_height / the_dy) - (viewportHeight + (m_include_qualara_header ? headerHeight : 0.0) + (m_include_qualara_footer ? Constants.SVG_QUALARA_FOOTER_HEIGHT : 0.0))) / 2.0;
                    m_footer_shift.m_y = -m_header_shift.m_y;
                    if (m_include_qualara_footer) {
                        yShift = vp_height - (Constants.SVG_QUALARA_FOOTER_HEIGHT + m_header_shift.m_y) * the_dy;
                    }
                    else if (m_include_qualara_header) {
                        yShift = vp_height - (m_include_qualara_header ? m_header_shift.m_y * the_dy : 0.0);
                    }
                    else {
                        yShift = vp_height - m_header_shift.m_y * the_dy;
                    }

                    // Hebrew and Arabic are right-to-left, so the menu is mirrored to the left of
                    // the graph, and the graph shifts right by the menu width.
                    switch (m_locale) {
                        case QUALARALocale.LOC_HEB:
                        case QUALARALocale.LOC_ARA:
                            xShift = menuWidth * the_dx;
                            m_menu_shift.m_x = -Constants.VEHICLE_GRAPH_WIDTH - Constants.SVG_QUALARA_MENU_BUTTON_WIDTH;
                            m_footer_shift.m_x = -(Constants.SVG_QUALARA_MENU_BUTTON_WIDTH + Constants.SVG_QUALARA_MENU_BUTTON_MARGIN + m_white_space.m_x);
                            m_header_shift.m_x = m_footer_shift.m_x;
                            break;
                    }
                }
                // -------------------------- LANDSCAPE --------------------------
                // Normal landscape and rest of landscape
                else {
                    m_orientation = SVGOrientation.LANDSCAPE;

                    // The extra width beyond graph plus menu becomes white space. It is later read
                    // by Get_Has_Wide_Buttons, which checks for more than 30 units.
                    m_menu_shift.m_x = (viewportHeight + (m_include_qualara_header ? headerHeight : 0.0) + (m_include_qualara_footer ? Constants.SVG_QUALARA_FOOTER_HEIGHT : 0.0)) / viewport_ratio - (viewportWidth + menuWidth);
                    m_menu_shift.m_y = 0.0;
                    m_white_space.m_x = m_menu_shift.m_x;
                    vb_height += (m_include_qualara_header ? headerHeight * m_y_scale_factor : 0.0);
                    vb_height += (m_include_qualara_footer ? Constants.SVG_QUALARA_FOOTER_HEIGHT * m_y_scale_factor : 0.0);
                    yShift += (m_include_qualara_header ? headerHeight * m_y_scale_factor : 0.0);

                    switch (m_locale) {
                        case QUALARALocale.LOC_HEB:
                        case QUALARALocale.LOC_ARA:
                            xShift = (menuWidth + m_menu_shift.m_x) * the_dx;
                            // For right-to-left locales the menu and white space move to the left,
                            // and the header and footer follow the footer X shift.
                            m_menu_shift.m_x = -(m_menu_shift.m_x + Constants.VEHICLE_GRAPH_WIDTH + Constants.SVG_QUALARA_MENU_BUTTON_WIDTH);
                            m_footer_shift.m_x = -(Constants.SVG_QUALARA_MENU_BUTTON_WIDTH + Constants.SVG_QUALARA_MENU_BUTTON_MARGIN + m_white_space.m_x);
                            m_header_shift.m_x = m_footer_shift.m_x;
                            break;
                    }
                }
            }

            // Reached on every path. xShift, yShift, the_dx and the_dy are set by whichever branch
            // ran above.
            MainGroup.Set_Translate(xShift, yShift);
            MainGroup.Set_Scale_Factor(the_dx, the_dy);

            int retVal;
            // The view box values passed here may have been enlarged above to make room for the
            // header, footer or menu.
            retVal = m_svg_header.Update_Header_Viewport_Info(vp_width, vp_height, vb_width, vb_height);
            return retVal;

        }   // Set_Viewport_Scale_Factors

        /// <summary>
        /// Parses a list of components separated by ';' char
        /// </summary>
        /// <param name="the_list"></param>
        /// <param name="list_array"></param>
        /// <returns></returns>
        private int Parse_Component_List(string the_list, out List<string> list_array)
        {
            list_array = new List<string>(the_list.Split(new char[] { ';' }));
            // A trailing ';' produces one empty last entry, which is dropped. Empty entries in the
            // middle are kept.
            if (list_array.Count > 0 && String.IsNullOrEmpty(list_array[list_array.Count - 1])) {
                list_array.RemoveAt(list_array.Count - 1);
            }
            return Constants.NO_ERROR;
        }   // Parse_Component_List

        #endregion

        /*
        --------------------------------------------
                END OF METHODS FOR THE CSVG MAIN GRAPH!!
        --------------------------------------------
        */

        //--------------------------------------------- Get attribute windows properties functions  ---------------------------------

        /// <summary>
        /// Gets the introview text
        /// </summary>
        /// <param name="att_tabel"></param>
        /// <returns></returns>
        private int Get_IntroView_Text(List<SVG_ATT_PROPERTIES> att_tabel)
        {
            int retVal;
            bool found;
            CSVGGroup the_grp_main;
            CSVGGroup the_grp_aw;

            retVal = this.MainGroup.Find_Child_Group(Constants.IDS_SVG_ID_GRP_INTROVIEW, out the_grp_main, out found);
            if (retVal != Constants.NO_ERROR) {
                return retVal;
            }
            if (!found || the_grp_main == null) {
                return Constants.NO_ERROR;
            }
            retVal = the_grp_main.Find_Child_Group(Constants.IDS_SVG_ID_GRP_AW_INTROVIEW, out the_grp_aw, out found);
            if (retVal != Constants.NO_ERROR) {
                return retVal;
            }
            if (!found || the_grp_aw == null) {
                return Constants.NO_ERROR;
            }

            SVG_ATT_PROPERTIES att_prop = new SVG_ATT_PROPERTIES();
            att_prop.m_att_groupname = the_grp_aw.Get_Id();
            retVal = Get_Text_From_Group(the_grp_aw, att_prop);
            if (retVal != Constants.NO_ERROR) {
                return retVal;
            }

            att_tabel.Add(att_prop);
            return Constants.NO_ERROR;
        }  // Get_IntroView_Text

        /// <summary>
        /// Gets the properties
        /// </summary>
        /// <param name="att_tabel"></param>
        /// <param name="group_name"></param>
        /// <param name="aw_group_name"></param>
        /// <returns></returns>
        private int Get_Properties(List<SVG_ATT_PROPERTIES> att_tabel, string group_name, string aw_group_name)
        {
            int retVal;
            bool found;
            CSVGGroup the_grp_main;
            retVal = this.MainGroup.Find_Child_Group(group_name, out the_grp_main, out found);
            if (retVal != Constants.NO_ERROR) {
                return retVal;
            }
            if (!found || the_grp_main == null) {
                return Constants.NO_ERROR;
            }

            found = false;
            CSVGGroup the_grp_aw;
            retVal = the_grp_main.Find_Child_Group(aw_group_name, out the_grp_aw, out found);
            if (retVal != Constants.NO_ERROR) {
                return retVal;
            }

            // Window pages are chained by "-next-" buttons. From page 2 on, the title gets " - 2",
            // " - 3" and so on, appended.
            int page = 1;
            while (found && the_grp_aw != null) {
                SVG_ATT_PROPERTIES att_prop = new SVG_ATT_PROPERTIES();
                if (att_prop == null) {
                    return CSVGGraphics.Errors.CSVGG_GDP_CREATE_SVG_PROP_OBJECT_ERROR;
                }
                att_prop.m_att_groupname = the_grp_aw.Get_Id();

                retVal = Get_Text_From_Group(the_grp_aw, att_prop);
                if (retVal != Constants.NO_ERROR) {
                    return retVal;
                }
                retVal = Get_Picture_Properties_From_Group(the_grp_aw, att_prop);
                if (retVal != Constants.NO_ERROR) {
                    return retVal;
                }
                retVal = Check_References_To_Links(the_grp_aw, att_prop);
                if (retVal != Constants.NO_ERROR) {
                    return retVal;
                }

                if (page > 1) {
                    att_prop.m_att_title += string.Format(CultureInfo.InvariantCulture, " - {0}", page);
                }

                att_tabel.Add(att_prop);

                // Check next window
                retVal = Check_Next_Window(ref the_grp_aw, out found);
                // The chain stops at the first page with no usable next button. A next button that
                // links back to an earlier page would keep this loop running.
                if (retVal != Constants.NO_ERROR || the_grp_aw == null || found != true) {
                    break;
                }
                page++;
            }

            return retVal;
        }    // Get_Properties

        /// <summary>
        /// Gets the deactivation properties
        /// </summary>
        /// <param name="att_tabel"></param>
        /// <returns></returns>
        private int Get_Deactivation_Properties(List<SVG_ATT_PROPERTIES> att_tabel)
        {
            // Check first RHD type
            if (Is_DB_Region_RHD() == true) {
                // Get all RHD deactivation properties and take it if there are some
                List<SVG_ATT_PROPERTIES> att_tabel_rhd = new List<SVG_ATT_PROPERTIES>();
                int retVal = Get_Properties(att_tabel_rhd, Constants.IDS_SVG_ID_GRP_DEACTIVATE, Constants.IDS_SVG_ID_GRP_AW_DEACTIVATE_RHD);
                if (retVal != Constants.NO_ERROR) {
                    return retVal;
                }

                if (att_tabel_rhd.Count > 0) {
                    att_tabel.AddRange(att_tabel_rhd);
                    return Constants.NO_ERROR;
                }
            }
            return Get_Properties(att_tabel, Constants.IDS_SVG_ID_GRP_DEACTIVATE, Constants.IDS_SVG_ID_GRP_AW_DEACTIVATE);
        }   // Get_Deactivation_Properties

        /// <summary>
        /// Gets the fire properties
        /// </summary>
        /// <param name="att_tabel"></param>
        /// <returns></returns>
        private int Get_Fire_Properties(List<SVG_ATT_PROPERTIES> att_tabel)
        {
            return Get_Properties(att_tabel, Constants.IDS_SVG_ID_GRP_FIRE, Constants.IDS_SVG_ID_GRP_AW_FIRE);
        }   // Get_Fire_Properties

        /// <summary>
        /// Gets the water properties
        /// </summary>
        /// <param name="att_tabel"></param>
        /// <returns></returns>
        private int Get_Water_Properties(List<SVG_ATT_PROPERTIES> att_tabel)
        {
            return Get_Properties(att_tabel, Constants.IDS_SVG_ID_GRP_WATER, Constants.IDS_SVG_ID_GRP_AW_WATER);
        }   // Get_Water_Properties

        /// <summary>
        /// Gets the recovery properties
        /// </summary>
        /// <param name="att_tabel"></param>
        /// <returns></returns>
        private int Get_Recovery_Properties(List<SVG_ATT_PROPERTIES> att_tabel)
        {
            return Get_Properties(att_tabel, Constants.IDS_SVG_ID_GRP_RECOVERY, Constants.IDS_SVG_ID_GRP_AW_RECOVERY);
        }   // Get_Recovery_Properties

        /// <summary>
        /// Gets the text from the group
        /// </summary>
        /// <param name="the_group"></param>
        /// <param name="att_prop"></param>
        /// <param name="dangerz"></param>
        /// <returns></returns>
        private int Get_Text_From_Group(CSVGGroup the_group, SVG_ATT_PROPERTIES att_prop, bool dangerz = false)
        {
            if (the_group == null || att_prop == null) {
                return CSVGGraphics.Errors.CSVGG_GTFG_INVALID_INPUT;
            }

            List<CSVGShape> the_shapes = the_group.Get_Shape_Array();
            // An attribute window group must hold one or two shapes, in practice a title and an
            // info text. Any other count is an error.
            if (the_shapes == null || the_shapes.Count <= 0 || the_shapes.Count > 2) {
                return CSVGGraphics.Errors.CSVGG_GTFG_OBJECT_NULL_OR_INVALID;
            }

            // Loop through all shapes
            int i = -1;
            while (++i < the_shapes.Count) {
                CSVGShape the_shape = the_shapes[i];
                if (the_shape == null) {
                    return CSVGGraphics.Errors.CSVGG_GTFG_OBJECT_NULL_1;
                }

                if (the_shape.Get_Type() == SVGShape.ATT_TEXT) {
                    CSVGAttText the_text = the_shape as CSVGAttText;
                    if (the_text == null) {
                        return CSVGGraphics.Errors.CSVGG_GTFG_OBJECT_NULL_2;
                    }

                    if (the_text.Get_Id().StartsWith("grp-AW-titel")) {
                        string text = the_text.Get_Text(m_locale);
                        // The option suffix is appended only when the text does not already end
                        // with it, so repeated calls do not add it twice.
                        if (!string.IsNullOrEmpty(the_text.Get_Optional_String()) && !text.EndsWith(the_text.Get_Optional_String())) {
                            text += the_text.Get_Optional_String();
                        }

                        if (dangerz == false) {
                            att_prop.m_att_title = text;
                        }
                        else {
                            att_prop.m_att_dangerz_title = text;
                        }
                    }
                    else if (the_text.Get_Id().StartsWith("grp-AW-info")) {
                        List<string> the_text_tabel = the_text.Get_Att_Text(m_locale, true);
                        int j = -1;
                        while (++j < the_text_tabel.Count) {
                            string an_item = the_text_tabel[j];

                            if (dangerz == false) {
                                att_prop.m_att_desc.Add(an_item);
                            }
                            else {
                                att_prop.m_att_dangerz_desc.Add(an_item);
                            }
                        }
                    }
                }
            }

            return Constants.NO_ERROR;
        }   // Get_Text_From_Group

        /// <summary>
        /// Gets the picture properties from the group
        /// </summary>
        /// <param name="the_aw_group"></param>
        /// <param name="att_prop"></param>
        /// <returns></returns>
        private int Get_Picture_Properties_From_Group(CSVGGroup the_aw_group, SVG_ATT_PROPERTIES att_prop)
        {
            if (the_aw_group == null || att_prop == null) {
                return CSVGGraphics.Errors.CSVGG_GPPFG_INVALID_INPUT;
            }

            // Checking if the group order size equal to the number of groups in the map
            // Note a group can have two null child groups (attribute window has none, only '1' or '2' event)
            if (the_aw_group.Get_Group_Order().Count == 0) {
                return Constants.NO_ERROR;
            }
            int number_of_groups = the_aw_group.Get_Group_Map().Count;
            // Buttons are visited in Group_Order, so the map and the order list must agree in
            // size.
            if (number_of_groups != the_aw_group.Get_Group_Order().Count) {
                return CSVGGraphics.Errors.CSVGG_GPPFG_GROUP_ORDER_ERROR;
            }

            // Find all deeper button groups which are active
            int i = -1;
            while (++i < number_of_groups) {
                CSVGGroup the_btn_grp;
                if (!the_aw_group.Get_Group_Map().TryGetValue(the_aw_group.Get_Group_Order()[i], out the_btn_grp)) {
                    return CSVGGraphics.Errors.CSVGG_GPPFG_GROUP_NOT_FOUND;
                }

                string grp_id = the_btn_grp.Get_Id();
                // Only single-event content buttons count. Previous and next page buttons are
                // excluded.
                if (grp_id.StartsWith(Constants.IDS_SVG_ID_GRP_ATT_WND_BTN) && grp_id.IndexOf("-prev-") == -1 && grp_id.IndexOf("-next-") == -1 && the_btn_grp.Get_SVG_Events().Get_Event_Array().Count == 1) {
                    // Check event for shows a picture '1' or a link to a file '3'
                    int retVal;
                    bool found, found_down;
                    SVG_EVENT the_event;

                    retVal = the_btn_grp.Check_Event(SVGEvent.ON_CLICK, out found, out found_down, out the_event);
                    if (retVal != Constants.NO_ERROR) {
                        return retVal;
                    }
                    if (!found || the_event == null) {
                        continue;
                    }

                    List<string> params_arr = the_event.m_parameters.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToList();

                    // get the button text
                    string the_button_text;
                    retVal = Get_Button_Text(the_btn_grp, out the_button_text);
                    if (retVal != Constants.NO_ERROR) {
                        return retVal;
                    }

                    // The event show picture ('1')
                    if (the_event.m_func == SVGEventFunc.SHOW_PICTURE) {
                        int s = the_event.m_parameters.IndexOf("grp-");
                        // The file name runs from just after "grp-" up to and including ".jpg".
                        // Both offsets move by 4: the start skips the "grp-" prefix, and the end
                        // keeps the extension.
                        int e = the_event.m_parameters.IndexOf(".jpg', ");
                        if (s != -1 && e != -1 && e > s) {
                            s += 4;
                            e += 4;

                            SVG_ATT_PICTURE att_pict = new SVG_ATT_PICTURE();
                            att_pict.m_file_name = the_event.m_parameters.Substring(s, e - s);

                            if (retVal != Constants.NO_ERROR) {
                                return retVal;
                            }

                            att_pict.m_caption = the_button_text;

                            att_prop.m_att_photos.Add(att_pict);
                        }
                    }
                    // The event show attributes ('3')
                    else if (the_event.m_func == SVGEventFunc.SHOW_ATTRIBUTES && params_arr.Count == 2 && params_arr[1] == "3") {
                        // PdfFileLocation
                        List<SVG_ATT_PDF> att_pdf = att_prop.m_att_pdfs;
                        SVG_ATT_PDF new_att_pdf = new SVG_ATT_PDF();
                        new_att_pdf.m_id = params_arr[0].Trim(new char[] { '\'' });
                        new_att_pdf.m_caption = the_button_text;
                        att_pdf.Add(new_att_pdf);
                    }
                }
            } // while

            return Constants.NO_ERROR;
        }   // Get_Picture_Properties_From_Group

        /// <summary>
        /// Gets the button text
        /// </summary>
        /// <param name="button_group"></param>
        /// <param name="button_text"></param>
        /// <returns></returns>
        private int Get_Button_Text(CSVGGroup button_group, out string button_text)
        {
            button_text = null;
            if (button_group == null || button_group.Get_Group_Map().Count < 1) {
                return CSVGGraphics.Errors.CSVGG_GBT_INVALID_INPUT;
            }

            // When several "-cap-" children hold a caption text, the last one found in map order
            // wins. If none does, button_text stays null.
            foreach (KeyValuePair<string, CSVGGroup> kvp in button_group.Get_Group_Map()) {
                string key = kvp.Key;
                CSVGGroup value = kvp.Value;
                if (value == null) {
                    return CSVGGraphics.Errors.CSVGG_GBT_OBJECT_NULL_1;
                }

                if (key.IndexOf("-cap-") != -1 && value.Get_Shape_Array().Count == 1) {
                    CSVGShape temp_shape = value.Get_Shape_Array()[0];
                    if (temp_shape == null) {
                        return CSVGGraphics.Errors.CSVGG_GBT_OBJECT_NULL_2;
                    }

                    if (temp_shape.Get_Type() == SVGShape.ATT_TEXT) {
                        CSVGAttText the_text = temp_shape as CSVGAttText;
                        if (the_text == null) {
                            return CSVGGraphics.Errors.CSVGG_GBT_OBJECT_NULL_3;
                        }

                        button_text = the_text.Get_Text(m_locale);
                    }
                }
            }

            return Constants.NO_ERROR;
        }   // Get_Button_Text

        /// <summary>
        /// Check references to links in attribute window
        /// </summary>
        /// <param name="the_aw_group"></param>
        /// <param name="att_prop"></param>
        /// <returns></returns>
        private int Check_References_To_Links(CSVGGroup the_aw_group, SVG_ATT_PROPERTIES att_prop)
        {
            if (the_aw_group == null || att_prop == null) {
                return CSVGGraphics.Errors.CSVGG_CRTL_INVALID_INPUT;
            }

            // Checking if the group order size equal to the number of groups in the map
            // Note a group can have two null child groups (attribute window has none, only '1' or '2' event)
            if (the_aw_group.Get_Group_Order().Count == 0) {
                return Constants.NO_ERROR;
            }
            int number_of_groups = the_aw_group.Get_Group_Map().Count;
            if (number_of_groups != the_aw_group.Get_Group_Order().Count) {
                return CSVGGraphics.Errors.CSVGG_CRTL_GROUP_ORDER_ERROR;
            }

            // Find all deeper button groups which are active
            int retVal = Constants.NO_ERROR;
            int i = -1;
            while (++i < number_of_groups) {
                CSVGGroup the_btn_grp;
                if (!the_aw_group.Get_Group_Map().TryGetValue(the_aw_group.Get_Group_Order()[i], out the_btn_grp)) {
                    return CSVGGraphics.Errors.CSVGG_CRTL_GROUP_NOT_FOUND;
                }
                if (the_btn_grp == null) {
                    return CSVGGraphics.Errors.CSVGG_CRTL_BTN_GROUP_NULL;
                }

                string grp_id = the_btn_grp.Get_Id();
                if (grp_id.StartsWith(Constants.IDS_SVG_ID_GRP_ATT_WND_BTN) && grp_id.IndexOf("-prev-") < 0 && grp_id.IndexOf("-next-") < 0 && the_btn_grp.Get_SVG_Events().Get_Event_Array().Count == 1) {
                    // Check event
                    bool found_up, found_down;
                    SVG_EVENT the_click;
                    retVal = the_btn_grp.Check_Event(SVGEvent.ON_CLICK, out found_up, out found_down, out the_click);
                    if (retVal != Constants.NO_ERROR) {
                        return retVal;
                    }

                    if (found_up && the_click != null && the_click.m_func == SVGEventFunc.SHOW_ATTRIBUTES) {
                        // Is an attribute window
                        int s = the_click.m_parameters.IndexOf("grp-");
                        // The target group ID runs from "grp-" up to the first "', " sequence,
                        // which ends the quoted name.
                        int e = the_click.m_parameters.IndexOf("', ");
                        if (s != -1 && e != -1 && e > s) {
                            // Get the attribute window group
                            grp_id = the_click.m_parameters.Substring(s, e-s);
                            string button_text;
                            retVal = Get_Button_Text(the_btn_grp, out button_text);
                            if (retVal != Constants.NO_ERROR) {
                                return retVal;
                            }

                            CSVGGroup aw_grp;
                            bool found;
                            retVal = MainGroup.Find_Child_Group(grp_id, out aw_grp, out found);
                            if (retVal != Constants.NO_ERROR) {
                                return retVal;
                            }

                            string aw_title = String.Empty;
                            if (found && aw_grp != null) {
                                // Get aw title
                                List<CSVGShape> aw_grp_shapes = aw_grp.Get_Shape_Array();
                                // A linked window must have exactly two shapes. Other counts abort
                                // the whole collection with an error.
                                if (aw_grp_shapes == null || aw_grp_shapes.Count != 2) {
                                    return CSVGGraphics.Errors.CSVGG_CRTL_OBJECT_NULL_OR_INVALID;
                                }

                                int j = -1;
                                while (++j < aw_grp_shapes.Count) {
                                    CSVGShape the_shape = aw_grp_shapes[j];
                                    if (the_shape == null) {
                                        return CSVGGraphics.Errors.CSVGG_CRTL_OBJECT_NULL_1;
                                    }

                                    if (the_shape.Get_Type() == SVGShape.ATT_TEXT) {
                                        CSVGAttText the_text = the_shape as CSVGAttText;
                                        if (the_text == null) {
                                            return CSVGGraphics.Errors.CSVGG_CRTL_OBJECT_NULL_2;
                                        }

                                        if (the_text.Get_Id().StartsWith("grp-AW-titel")) {
                                            aw_title = the_text.Get_Text(m_locale);
                                        }
                                    }
                                }
                            }

                            // Replace button text in attribut window prompts
                            if (!string.IsNullOrEmpty(button_text) && !string.IsNullOrEmpty(aw_title) && att_prop.m_att_desc.Count > 0) {
                                string ref_prefix_id = null, ref_postfix_id = null;
                                const char delimiter = '.';

                                // Split the button text at the '.' into a prefix and a postfix reference id
                                int s_q = button_text.IndexOf(delimiter);
                                // The button text splits at the first '.' only when at least one
                                // character comes before it and at least two come after it.
                                if (s_q > 0 && s_q < button_text.Length - 2) {
                                    ref_prefix_id = button_text.Substring(0, s_q);
                                    ref_postfix_id = button_text.Substring(s_q + 1);
                                }

                                int j = -1;
                                while (++j < att_prop.m_att_desc.Count) {
                                    string the_desc = att_prop.m_att_desc[j];

                                    // An exact match of the whole button text is replaced
                                    // everywhere in the line. Otherwise the prefix and postfix are
                                    // matched as a span bounded by whole words.
                                    if (the_desc.IndexOf(button_text) != -1) {   // Compact
                                        att_prop.m_att_desc[j] = the_desc.Replace(button_text, aw_title);
                                    }
                                    else if (ref_prefix_id != null) {    // Non-Compact
                                        int pre_begin = -1, pre_end;

                                        // search for the prefix as a whole word start
                                        do {
                                            pre_begin = the_desc.IndexOf(ref_prefix_id, pre_begin + 1);
                                        } while (pre_begin > 0 && Char.IsLetterOrDigit(the_desc[pre_begin - 1]) == true);

                                        if (pre_begin >= 0) {
                                            pre_end = the_desc.IndexOf(ref_postfix_id, pre_begin);
                                            if (pre_end > pre_begin) {
                                                int suf_pos = pre_end + ref_postfix_id.Length - 1;
                                                // The span must end at the end of the text or before
                                                // a character that is not a letter or digit.
                                                if( suf_pos == ( the_desc.Length - 1 ) || !Char.IsLetterOrDigit(the_desc[suf_pos + 1]) ) {
                                                    att_prop.m_att_desc[j] = the_desc.Replace(the_desc.Substring(pre_begin, suf_pos - pre_begin + 1), aw_title);
                                                }
                                            }
                                        }
                                    } // Non-Compact
                                } // while
                            } // if we have something to replace
                        } // if the attribute window group found
                    } // if the button has an event
                }
            } // while

            return Constants.NO_ERROR;
        }   // Check_References_To_Links

        /// <summary>
        /// Checks for next window
        /// </summary>
        /// <param name="the_aw_group"></param>
        /// <param name="found"></param>
        /// <returns></returns>
        private int Check_Next_Window(ref CSVGGroup the_aw_group, out bool found)
        {
            found = false;

            if (the_aw_group == null) {
                return CSVGGraphics.Errors.CSVGG_CNDW_GROUP_NULL;
            }

            // Checking if the group order size equal to the number of groups in the map
            // Note a group can have two null child groups (attribute window has none, only '1' or '2' event)
            if (the_aw_group.Get_Group_Order().Count > 0) {
                int number_of_groups = the_aw_group.Get_Group_Map().Count;
                if (number_of_groups != the_aw_group.Get_Group_Order().Count) {
                    return CSVGGraphics.Errors.CSVGG_CNDW_GROUP_ORDER_ERROR;
                }

                int retVal;
                // Find all deeper button groups which are active
                int i = -1;
                while (++i < number_of_groups) {
                    CSVGGroup the_btn_grp;
                    if (!the_aw_group.Get_Group_Map().TryGetValue(the_aw_group.Get_Group_Order()[i], out the_btn_grp)) {
                        return CSVGGraphics.Errors.CSVGG_CNDW_GROUP_NOT_FOUND;
                    }

                    string grp_id = the_btn_grp.Get_Id();
                    if (grp_id.StartsWith(Constants.IDS_SVG_ID_GRP_ATT_WND_BTN) && grp_id.IndexOf("-next-") != -1 && the_btn_grp.Get_SVG_Events().Get_Event_Array().Count == 1) {
                        // Check event
                        bool found_up, found_down;

                        SVG_EVENT the_click;
                        retVal = the_btn_grp.Check_Event(SVGEvent.ON_CLICK, out found_up, out found_down, out the_click);
                        if (retVal != Constants.NO_ERROR) {
                            return retVal;
                        }

                        if (found_up && the_click != null && the_click.m_func == SVGEventFunc.SHOW_ATTRIBUTES) {
                            // Is an attribute window
                            int s = the_click.m_parameters.IndexOf("grp-");
                            int e = the_click.m_parameters.IndexOf("', ");
                            if (s != -1 && e != -1 && e > s) {
                                // Get the attribute window group
                                grp_id = the_click.m_parameters.Substring(s, e - s);

                                CSVGGroup aw_grp;
                                retVal = MainGroup.Find_Child_Group(grp_id, out aw_grp, out found);
                                if (retVal != Constants.NO_ERROR) {
                                    return retVal;
                                }

                                if (found) {
                                    // A found target replaces the caller's group. A next button
                                    // without a resolvable target falls through, and the group is
                                    // set to null at the end.
                                    the_aw_group = (aw_grp != null ? aw_grp : null);
                                    return Constants.NO_ERROR;
                                }
                            }
                        }
                    }
                } // while
            }

            the_aw_group = null;
            return Constants.NO_ERROR;
        }   // Check_Next_Window

        /// <summary>
        /// Gets the attribute dangerz properties
        /// </summary>
        /// <param name="att_prop"></param>
        /// <param name="enabled_dangerzones"></param>
        /// <returns></returns>
        private int Get_AW_Dangerz_Properties(SVG_ATT_PROPERTIES att_prop, List<string> enabled_dangerzones)
        {
            if (att_prop == null || String.IsNullOrEmpty(att_prop.m_att_groupname)) {
                return CSVGGraphics.Errors.CSVGG_GAWDZP_INVALID_INPUT;
            }
            // With no enabled danger zones there is nothing to match, so the window gets no danger
            // zone text.
            if (enabled_dangerzones.Count <= 0) {
                return Constants.NO_ERROR;
            }

            int retVal;
            bool found;
            CSVGGroup the_dangerz_page;
            int i = 0;
            // The loop scans the enabled danger zone pages from index 0. A page is accepted only
            // when its single button is a "-next-" link back to this window. Pages with other
            // layouts are skipped.
            while (true) {
                retVal = this.MainGroup.Find_Child_Group(enabled_dangerzones[i], out the_dangerz_page, out found);
                if (retVal != Constants.NO_ERROR) {
                    return retVal;
                }
                if (!found || the_dangerz_page == null) {
                    return CSVGGraphics.Errors.CSVGG_GAWDZP_GROUP_NOT_FOUND;
                }
                // Check only for dangerzon pages, react on next and prev buttons
                if (the_dangerz_page.Get_Group_Order().Count == 1 && the_dangerz_page.Get_Group_Map().Count == 1) {
                    CSVGGroup the_dangerz_button;
                    if (!the_dangerz_page.Get_Group_Map().TryGetValue(the_dangerz_page.Get_Group_Order()[0], out the_dangerz_button)) {
                        return CSVGGraphics.Errors.CSVGG_GAWDZP_GROUP_NOT_FOUND_2;
                    }
                    if (the_dangerz_button == null) {
                        return CSVGGraphics.Errors.CSVGG_GAWDZP_BTN_GROUP_NULL;
                    }

                    string temp_id = the_dangerz_button.Get_Id();
                    if (the_dangerz_button != null && temp_id.StartsWith(Constants.IDS_SVG_ID_GRP_ATT_WND_BTN)) {
                        if (temp_id.IndexOf("-next-") != -1) {
                            // Only get the attribute text from the window with the same att_group_name
                            if (the_dangerz_button.Get_SVG_Events().Get_Event_Array().Count == 1) {
                                // Is current a next page, then check if it has the same attribute group name
                                bool found_up, found_down;
                                SVG_EVENT the_click;
                                retVal = the_dangerz_button.Check_Event(SVGEvent.ON_CLICK, out found_up, out found_down, out the_click);
                                if (retVal != Constants.NO_ERROR) {
                                    return retVal;
                                }
                                if (found_up && the_click != null && the_click.m_func == SVGEventFunc.SHOW_ATTRIBUTES) {
                                    // Is an attribute window
                                    int s = the_click.m_parameters.IndexOf("grp-");
                                    int e = the_click.m_parameters.IndexOf("', ");
                                    if (s != -1 && e != -1 && e > s) {
                                        // Get the attribute window group
                                        temp_id = the_click.m_parameters.Substring(s, e - s);
                                        // Check if it the same dangerzone
                                        if (temp_id == att_prop.m_att_groupname) {
                                            // Do only clear if it is reachable
                                            if (the_dangerz_page.Get_Shape_Array() == null || the_dangerz_page.Get_Shape_Array().Count <= 0 || the_dangerz_page.Get_Shape_Array().Count > 2) {
                                                return CSVGGraphics.Errors.CSVGG_GAWDZP_OBJECT_INVALID;
                                            }

                                            // The matched page is removed from the shared list, so
                                            // no other window can pick it up. Its text is then
                                            // read as the danger zone text.
                                            enabled_dangerzones.RemoveAt(i);
                                            break;
                                        }
                                        else {
                                            // Try next time or ignore group because not reachable
                                            if ((++i) < enabled_dangerzones.Count) {
                                                continue;
                                            }
                                            else {
                                                return Constants.NO_ERROR;
                                            }
                                        }
                                    }
                                    else {
                                        return CSVGGraphics.Errors.CSVGG_GAWDZP_INVALID_ID;
                                    }
                                }
                                else {
                                    // Leaving the loop without a match still reads text from the
                                    // current page, even though it was not confirmed as belonging
                                    // to this window.
                                    break;
                                }
                            }
                            else {
                                break;
                            }
                        }
                        else {
                            // Try next time or ignore group because it is only a prev button
                            if ((++i) < enabled_dangerzones.Count) {
                                continue;
                            }
                            else {
                                return Constants.NO_ERROR;
                            }
                        }
                    }
                    else {
                        return CSVGGraphics.Errors.CSVGG_GAWDZP_INVALID_BUTTON_GROUP;
                    }
                }
                else {
                    if ((++i) >= enabled_dangerzones.Count) {
                        return Constants.NO_ERROR;
                    }
                }
            }

            // To get the attribute text: Update the old att_prop
            retVal = Get_Text_From_Group(the_dangerz_page, att_prop, true);
            return retVal;
        }   // Get_AW_Dangerz_Properties

        internal void Set_SVG_Text_Factory(ISvgTextFactory svg_text_Factory)
        {
            this.m_svg_text_factory = svg_text_Factory;
        }

        internal ISvgTextFactory Get_SVG_Text_Factory()
        {
            return this.m_svg_text_factory;
        }

    } // class SVGGRAPHICS
}
