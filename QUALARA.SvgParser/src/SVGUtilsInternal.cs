/*
 * Declares the enums, data holders and binary serialisers that the SVG model shares. The enums fix
 * the numeric codes for regions, build types, locales, product modes and SVG attributes. These
 * numbers are what the multi-platform binary format stores, because the read methods cast int32
 * values straight back to enums. TRANSLATE, SVG_EVENT and SVG_FONT each write their fields in one
 * fixed order, and each Read_MultiPlatform_File must mirror the matching Write_MultiPlatform_File
 * exactly, or every later field in the stream is misread. SVG_FONT also provides value equality,
 * which it uses to tell whether a font differs from the defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace QUALARA.SvgParser
{
    /// <summary>
    /// REG_UNKNOWN is -1, below REG_CUSTOM (0) and the real regions that follow it.
    /// </summary>
    public enum DBRegion
    {
        REG_UNKNOWN=-1,
        REG_CUSTOM = 0,
        REG_USA = 1,
        REG_EUROPE = 2,
        REG_PAC = 3,
        REG_RSA = 4,
        REG_UK = 5
    }

    /// <summary>
    /// SvgUtilsApi.Set_BuildType maps any value outside these three members to BT_OEM.
    /// </summary>
    public enum QUALARABuildType
    {
        BT_OEM = 0,
        BT_ASS = 1,
        BT_AGA = 2
    }

    /// <summary>
    /// Locale codes start at 1, so a zero-initialised QUALARALocale is not a defined member.
    /// </summary>
    public enum QUALARALocale
    {
        LOC_NLD = 1,
        LOC_ENU = 2,
        LOC_GER = 3,
        LOC_FRA = 4,
        LOC_ESP = 5,
        LOC_POR = 6,
        LOC_ITA = 7,
        LOC_POL = 8,
        LOC_CZE = 9,
        LOC_SWE = 10,
        LOC_DAN = 11,
        LOC_NOR = 12,
        LOC_FIN = 13,
        LOC_HUN = 14,
        LOC_HRV = 15,
        LOC_HEB = 16,
        LOC_SLV = 17,
        LOC_RUS = 18,
        LOC_ARA = 19,
        LOC_UKR = 20
    }

    /// <summary>
    /// Modes are numbered 1 to 20, so a zero-initialised QUALARAMode is not a defined member.
    /// </summary>
    public enum QUALARAMode
    {
        QUALARA_FULL = 1,
        QUALARA_LITE = 2,
        QUALARA_EC = 3,
        QUALARA_HTML = 4,
        QUALARA_APP_LT = 5,
        QUALARA_SVG_APP = 6,
        QUALARA_ADV_FULL = 7,
        QUALARA_ADV_LITE = 8,
        QUALARA_BASIC = 9,
        QUALARA_ADV_BASIC = 10,
        QUALARA_SVG_APP_BASIC = 11,
        QUALARA_RSA = 12,
        QUALARA_ADV_RSA = 13,
        QUALARA_SVG_APP_RSA = 14,
        QUALARA_AS = 15,
        QUALARA_ADV_AS = 16,
        QUALARA_SVG_APP_AS = 17,
        QUALARA_TOTAL = 18,
        QUALARA_ADV_TOTAL = 19,
        QUALARA_SVG_APP_TOTAL = 20
    }

    enum SVGOrientation
    {
        LANDSCAPE = 0,
        PORTRAIT = 1
    }

    public enum SVGDisplay
    {
        INLINE = 1,
        BLOCK = 2,
        LIST_ITEM = 3,
        RUN_IN = 4,
        COMPACT = 5,
        MARKER = 6,
        TABLE = 7,
        INLINE_TABLE = 8,
        TABLE_ROW_GROUP = 9,
        TABLE_FOOTER_GROUP = 10,
        TABLE_ROW = 11,
        TABLE_COLUMN_GROUP = 12,
        TABLE_COLUMN = 13,
        TABLE_CELL = 14,
        TABLE_CAPTION = 15,
        DISP_NONE = 16
    }

    public enum SVGEvent
    {
        NO_EVENT = 1,
        ON_CLICK = 2,
        ON_CHANGE = 3,
        ON_ERROR = 4,
        ON_FOCUS = 5,
        ON_MOUSE_DOWN = 6,
        ON_MOUSE_OVER = 7,
        ON_MOUSE_OUT = 8,
        ON_MOUSE_MOVE = 9,
        ON_MOUSE_UP = 10,
        ON_MOVE = 11,
        ON_LOAD = 12,
        ON_RESET = 13,
        ON_RESIZE = 14,
        ON_SUBMIT = 15,
        ON_SELECT = 16,
        ON_SCROLL = 17,
        ON_UNLOAD = 18,
        ON_CONTEXT_MENU = 19
    }

    public enum SVGEventFunc
    {
        NO_EVENT_FUNC = 1,
        SHOW_ATTRIBUTES = 2,
        SHOW_PICTURE = 3
    }

    /// <summary>
    /// Shapes are numbered from 1, with UNKNOWN_SHAPE first and END_SHAPE last, so a zero value
    /// names no shape.
    /// </summary>
    public enum SVGShape
    {
        UNKNOWN_SHAPE = 1,
        STYLESHEET = 2,
        POINT = 3,
        SVG_GROUP = 4,
        LINE = 5,
        RECT = 6,
        CIRCLE = 7,
        ELLIPSE = 8,
        POLYLINE = 9,
        POLYGON = 10,
        PATH = 11,
        PATH_LINE = 12,
        PATH_CURVE = 13,
        PATH_ELEMENT = 14,
        TEXT = 15,
        ATT_TEXT = 16,
        DEFINITION = 17,
        SYMBOL = 18,
        REFERENCE = 19,
        MAIN_GROUP = 20,
        STYLE = 21,
        HEADER = 22,
        IMAGE_REF = 23,
        END_SHAPE = 24
    }

    /// <summary>
    /// Path commands are numbered from 1, with UNKNOWN_OP as the first value and CLOSEPATH as the
    /// last.
    /// </summary>
    public enum SVGPathOp
    {
        UNKNOWN_OP = 1,
        MOVETO = 2,
        LINETO = 3,
        ARCTO = 4,
        QBCURVETO = 5,
        TBCURVETO = 6,
        CBCURVETO = 7,
        SBCURVETO = 8,
        CLOSEPATH = 9
    }

    public enum SVGFillRule
    {
        NONZERO = 1,
        EVENODD = 2
    }

    enum SVGSpace
    {
        SPACE_DEFAULT = 1,
        PRESERVE = 2
    }

    /// <summary>
    /// A translation offset, stored in the binary file as two 8-byte doubles, x then y, 16 bytes in
    /// total.
    /// </summary>
    public struct TRANSLATE
    {
        public double m_x;
        public double m_y;

        /// <summary>
        /// A null reader returns the nested error code before any field is touched. schema_version
        /// does not change the layout, and a stream that ends early throws from ReadDouble.
        /// </summary>
        internal int Read_MultiPlatform_File(BinaryReader infile, int schema_version)
        {
            if (infile == null)
            {
                return (Errors.TRMPF_OBJECT_NULL);
            }

            m_x = infile.ReadDouble();
            m_y = infile.ReadDouble();

            return (Constants.NO_ERROR);
        }

        internal void Write_MultiPlatform_File(BinaryWriter outfile)
        {
            outfile.Write(m_x);
            outfile.Write(m_y);
        }

        internal static class Errors
        {
            public static int TRMPF_OBJECT_NULL = Constants.TRANSLATE_Error_Base;
            public static int TRMPF_FILE_READ_ERROR = Constants.TRANSLATE_Error_Base + 1;
        }
    }

    public enum SVGLineCap
    {
        BUTT = 1,
        ROUND_CAP = 2,
        SQUARE = 3
    }

    public enum SVGLineJoin
    {
        MITER = 1,
        ROUND_JOIN = 2,
        BEVEL = 3
    }

    enum SVGText_Anchor
    {
        START = 1,
        MIDDLE = 2,
        END = 3
    }

    enum SVGFont_Stretch
    {
        NORMAL_STRETCH = 1,
        WIDER = 2,
        NARROWER = 3,
        ULTRA_CONDENSED = 4,
        EXTRA_CONDENSED = 5,
        CONDENSED = 6,
        SEMI_CONDENSED = 7,
        SEMI_EXPANDED = 8,
        EXPANDED = 9,
        EXTRA_EXPANDED = 10
    }

    enum SVGFont_Style
    {
        NORMAL_STYLE = 1,
        ITALIC = 2,
        OBLIQUE = 3
    }

    enum SVGFont_Variant
    {
        NORMAL_VARIANT = 1,
        SMALL_CAPS = 2
    }

    enum SVGFont_Weight
    {
        NORMAL_WEIGHT = 1,
        BOLD = 2,
        BOLDER = 3,
        LIGHTER = 4,
        THIN = 5,
        EXTRA_LIGHT = 6,
        LIGHT = 7,
        MEDIUM = 8,
        SEMI_BOLD = 9,
        EXTRA_BOLD = 10,
        HEAVY = 11
    }

    /// <summary>
    /// UNKNOWN and SVG_COMP_TYPE_UNKNOWN share the value -1, so either name matches an unset type;
    /// the real component types run from 1 to 10.
    /// </summary>
    enum SVGCompType
    {
        UNKNOWN = -1,
        SVG_COMP_TYPE_UNKNOWN = UNKNOWN,
        AIRBAG = 1,
        ELECTRO = 2,
        HVELECTRO = 3,
        BELTPRET = 4,
        MISC = 5,
        REINFORCE = 6,
        GLAZING = 7,
        RSA = 8,
        HYDROGEN = 9,
        AIRCO = 10
    }

    /// <summary>
    /// Identifier and caption pair for a PDF linked to an attribute component; both start as empty
    /// strings.
    /// </summary>
    class SVG_ATT_PDF
    {
        public string m_id;
        public string m_caption;

        public SVG_ATT_PDF()
        {
            m_id = string.Empty;
            m_caption = string.Empty;
        }
    }

    /// <summary>
    /// Properties of one attribute component, as collected by Get_AW_Properties for FO generation.
    /// Every list field starts empty rather than null, so callers can add to or iterate it
    /// directly, and m_att_type starts as UNKNOWN.
    /// </summary>
    class SVG_ATT_PROPERTIES
    {
        public SVGCompType m_att_type;
        public string m_att_groupname;
        public string m_att_title;
        public List<string> m_att_desc;

        public List<SVG_ATT_PICTURE> m_att_photos;
        public string m_att_dangerz_title;
        public List<string> m_att_dangerz_desc;

        public List<SVG_ATT_PDF> m_att_pdfs;

        public SVG_ATT_PROPERTIES()
        {
            m_att_type = SVGCompType.UNKNOWN;
            m_att_groupname = string.Empty;
            m_att_title = string.Empty;
            m_att_desc = new List<string>();

            m_att_photos = new List<SVG_ATT_PICTURE>();
            m_att_dangerz_title = string.Empty;
            m_att_dangerz_desc = new List<string>();

            m_att_pdfs = new List<SVG_ATT_PDF>();
        }
    }

    /// <summary>
    /// File name and caption of one attribute photo; both start as empty strings.
    /// </summary>
    class SVG_ATT_PICTURE
    {
        public string m_file_name;
        public string m_caption;

        public SVG_ATT_PICTURE()
        {
            m_file_name = string.Empty;
            m_caption = string.Empty;
        }
    }

    /// <summary>
    /// Text lookup supplied by the host through SvgUtilsApi.Set_SVG_Text_Factory. Standard texts
    /// and attribute texts are each fetched by a numeric id for a given locale.
    /// </summary>
    public interface ISvgTextFactory
    {
        string GetStdText(long id, QUALARALocale locale);
        string GetAttText(long id, QUALARALocale locale);
    }

    public class SVG_EVENT
    {
        public SVGEvent m_type;
        public SVGEventFunc m_func;
        public string m_parameters;

        public SVG_EVENT()
        {
            m_type = SVGEvent.NO_EVENT;
            m_func = SVGEventFunc.NO_EVENT_FUNC;
            m_parameters = string.Empty;
        }

        /// <summary>
        /// Binary layout: an int32 event type, an int32 function, then a Qualara-encoded string.
        /// Enum values are cast without checking, so undefined numbers are kept as read.
        /// </summary>
        internal int Read_MultiPlatform_File(BinaryReader infile, int schema_version)
        {
            if (infile == null)
            {
                return (Errors.SVGERMPF_OBJECT_NULL);
            }

            m_type = (SVGEvent)infile.ReadInt32();

            m_func = (SVGEventFunc)infile.ReadInt32();

            m_parameters = infile.ReadQualaraString();

            return (Constants.NO_ERROR);
        }

        /// <summary>
        /// Writes the three fields in the order Read_MultiPlatform_File reads them: two int32
        /// values, then the string.
        /// </summary>
        public void Write_MultiPlatform_File(BinaryWriter outfile)
        {
            outfile.Write((int)m_type);

            outfile.Write((int)m_func);

            outfile.WriteQualaraString(m_parameters);
        }

        /// <summary>
        /// Codes are consecutive offsets from Constants.SVG_EVENT_Error_Base.
        /// Read_MultiPlatform_File returns SVGERMPF_OBJECT_NULL for a null reader.
        /// </summary>
        internal static class Errors
        {
            public static int CSVGEETD_INPUT_PARMS_INCORRECT = Constants.SVG_EVENT_Error_Base;

            public static int CSVGEETD_QUERY_RESULT_INCORRECT = Constants.SVG_EVENT_Error_Base + 1;

            public static int CSVGEIFD_INPUT_PARMS_INCORRECT = Constants.SVG_EVENT_Error_Base + 2;

            public static int CSVGEIFD_NUM_ROWS_INCORRECT = Constants.SVG_EVENT_Error_Base + 3;

            public static int CSVGSVGEEMPF_FILE_WRITE_ERROR = Constants.SVG_EVENT_Error_Base + 4;

            public static int SVGERMPF_OBJECT_NULL = Constants.SVG_EVENT_Error_Base + 5;

            public static int SVGERMPF_FILE_READ_ERROR = Constants.SVG_EVENT_Error_Base + 6;
        }
    }

    /// <summary>
    /// Font settings of a text element. A freshly constructed instance serves as the reference for
    /// default values.
    /// </summary>
    public class SVG_FONT
    {
        public string m_family;
        public double m_size { get; set; }
        internal SVGFont_Stretch m_stretch;
        internal SVGFont_Style m_style;
        internal SVGFont_Variant m_variant;
        internal SVGFont_Weight m_weight;
        internal double m_glyph_hor_angle;
        internal double m_glyph_vert_angle;
        internal SVGWrite_Mode m_write_mode;
        internal double m_letter_space;
        internal double m_word_space;

        internal SVG_FONT()
        {
            m_family = string.Empty;
            m_size = 0.0;
            m_stretch = SVGFont_Stretch.NORMAL_STRETCH;
            m_style = SVGFont_Style.NORMAL_STYLE;
            m_variant = SVGFont_Variant.NORMAL_VARIANT;
            m_weight = SVGFont_Weight.NORMAL_WEIGHT;
            m_glyph_hor_angle = 0.0;
            m_glyph_vert_angle = 0.0;
            m_write_mode = SVGWrite_Mode.LR;
            m_letter_space = 0.0;
            m_word_space = 0.0;
        }

        /// <summary>
        /// Resets every field to the same values the constructor sets, so afterwards
        /// Check_Font_Attributes reports false.
        /// </summary>
        internal void Init_Default_Values()
        {
            m_family = string.Empty;
            m_size = 0.0;
            m_stretch = SVGFont_Stretch.NORMAL_STRETCH;
            m_style = SVGFont_Style.NORMAL_STYLE;
            m_variant = SVGFont_Variant.NORMAL_VARIANT;
            m_weight = SVGFont_Weight.NORMAL_WEIGHT;
            m_glyph_hor_angle = 0.0;
            m_glyph_vert_angle = 0.0;
            m_write_mode = SVGWrite_Mode.LR;
            m_letter_space = 0.0;
            m_word_space = 0.0;
        }

        /// <summary>
        /// Value equality over all eleven fields. Doubles are compared exactly, so sizes of 12.0
        /// and 12.0000001 make two different fonts.
        /// </summary>
        public override bool Equals(object obj)
        {
            var font = obj as SVG_FONT;
            return font != null &&
                   m_family == font.m_family &&
                   m_size == font.m_size &&
                   m_stretch == font.m_stretch &&
                   m_style == font.m_style &&
                   m_variant == font.m_variant &&
                   m_weight == font.m_weight &&
                   m_glyph_hor_angle == font.m_glyph_hor_angle &&
                   m_glyph_vert_angle == font.m_glyph_vert_angle &&
                   m_write_mode == font.m_write_mode &&
                   m_letter_space == font.m_letter_space &&
                   m_word_space == font.m_word_space;
        }

        /// <summary>
        /// Sets flag to true when any field differs from a new font's defaults. For example, a font
        /// with m_size 12 gives true, while an untouched or reset font gives false. Always returns
        /// NO_ERROR.
        /// </summary>
        internal int Check_Font_Attributes(ref bool flag)
        {
            SVG_FONT default_font = new SVG_FONT();

            flag = !Equals(default_font);

            return (Constants.NO_ERROR);
        }

        /// <summary>
        /// Divides size, letter spacing and word spacing by the absolute scale factor and leaves
        /// the glyph angles and other fields untouched. A factor of 0 is skipped, which avoids
        /// division by zero, and a factor of 1 would change nothing. For example, size 12 and
        /// letter space 1 with a factor of -2 become 6 and 0.5.
        /// </summary>
        internal int Set_Scale_Factor(double scale_factor)
        {
            scale_factor = Math.Abs(scale_factor);

            if (scale_factor != 0.0 && scale_factor != 1.0)
            {
                m_size /= scale_factor;
                m_letter_space /= scale_factor;
                m_word_space /= scale_factor;
            }

            return (Constants.NO_ERROR);
        }

        /// <summary>
        /// Reads family, size, stretch, style, variant, weight, the two glyph angles, write mode,
        /// letter spacing and word spacing, in that order, matching Write_MultiPlatform_File. Enum
        /// values are cast without range checks, so undefined numbers are kept as read.
        /// </summary>
        internal int Read_MultiPlatform_File(BinaryReader infile, int schema_version)
        {
            if (infile == null)
            {
                return (Errors.CSVGFRMPF_OBJECT_NULL_0);
            }

            infile.ReadQualaraString(ref m_family);

            m_size = infile.ReadDouble();

            m_stretch = (SVGFont_Stretch)infile.ReadInt32();

            m_style = (SVGFont_Style)infile.ReadInt32();

            m_variant = (SVGFont_Variant)infile.ReadInt32();

            m_weight = (SVGFont_Weight)infile.ReadInt32();

            m_glyph_hor_angle = infile.ReadDouble();

            m_glyph_vert_angle = infile.ReadDouble();

            m_write_mode = (SVGWrite_Mode)infile.ReadInt32();

            m_letter_space = infile.ReadDouble();

            m_word_space = infile.ReadDouble();

            return (Constants.NO_ERROR);
        }

        public void Write_MultiPlatform_File(BinaryWriter outfile)
        {
            outfile.WriteQualaraString(m_family);

            outfile.Write(m_size);

            outfile.Write((int)m_stretch);

            outfile.Write((int)m_style);

            outfile.Write((int)m_variant);

            outfile.Write((int)m_weight);

            outfile.Write(m_glyph_hor_angle);

            outfile.Write(m_glyph_vert_angle);

            outfile.Write((int)m_write_mode);

            outfile.Write(m_letter_space);

            outfile.Write(m_word_space);
        }

        /// <summary>
        /// Combines the same eleven fields that Equals compares, so equal fonts produce equal
        /// hashes. In C#'s default unchecked context, the multiplications wrap on overflow instead
        /// of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = -1707971226;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(m_family);
            hashCode = hashCode * -1521134295 + m_size.GetHashCode();
            hashCode = hashCode * -1521134295 + m_stretch.GetHashCode();
            hashCode = hashCode * -1521134295 + m_style.GetHashCode();
            hashCode = hashCode * -1521134295 + m_variant.GetHashCode();
            hashCode = hashCode * -1521134295 + m_weight.GetHashCode();
            hashCode = hashCode * -1521134295 + m_glyph_hor_angle.GetHashCode();
            hashCode = hashCode * -1521134295 + m_glyph_vert_angle.GetHashCode();
            hashCode = hashCode * -1521134295 + m_write_mode.GetHashCode();
            hashCode = hashCode * -1521134295 + m_letter_space.GetHashCode();
            hashCode = hashCode * -1521134295 + m_word_space.GetHashCode();
            return hashCode;
        }

        /// <summary>
        /// Codes are offsets 1 and 2 from Constants.SVG_FONT_Error_Base; Read_MultiPlatform_File
        /// returns the first for a null reader.
        /// </summary>
        internal static class Errors
        {
            public static int CSVGFRMPF_OBJECT_NULL_0 = Constants.SVG_FONT_Error_Base + 1;
            public static int CSVGFRMPF_FILE_READ_ERROR = Constants.SVG_FONT_Error_Base + 2;
        }
    }
}
