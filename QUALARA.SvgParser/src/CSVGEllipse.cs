/*
 * Represents an SVG ellipse as a center with separate horizontal and vertical radii. It saves and
 * restores those four numbers after the shared shape data in the binary multi-platform format, and
 * emits the ellipse as an SVG path. Reading and writing both let the base shape go first, then
 * handle center x, center y, horizontal radius and vertical radius in that order, so the two
 * methods must change together. The SVG text is the base attributes followed by the path that the
 * base builds from the center and both radii.
 */
using System.IO;
using System.Collections.Generic;

namespace QUALARA.SvgParser
{
    public class CSVGEllipse : CSVGShape
    {
        /// <summary>
        /// These fields are protected, unlike the circle's public fields, so subclasses can reach
        /// them while other code goes through the accessors.
        /// </summary>
        protected double m_cen_x;
        protected double m_cen_y;
        protected double m_hor_radius;
        protected double m_ver_radius;


        public CSVGEllipse(CSVGGraphics graphics)
        : base(graphics,
                SVGShape.ELLIPSE)
        {
            m_cen_x = 0.0;
            m_cen_y = 0.0;
            m_hor_radius = 0.0;
            m_ver_radius = 0.0;
            // Lets the style know it belongs to an ellipse, using the type the base constructor
            // stored.
            m_style.Set_Owner_Type(m_type);
        }

        /// <summary>
        /// Getters and Setters
        /// </summary>
        internal double Get_Cen_X()
        {
            return m_cen_x;
        }

        public void Set_Cen_X(double x)
        {
            m_cen_x = x;
        }

        internal double Get_Cen_Y()
        {
            return m_cen_y;
        }

        public void Set_Cen_Y(double y)
        {
            m_cen_y = y;
        }

        internal double Get_Hor_Radius()
        {
            return m_hor_radius;
        }

        public void Set_Hor_Radius(double rad)
        {
            m_hor_radius = rad;
        }

        /// <summary>
        /// The vertical radius accessors are named Vert while the field is m_ver_radius; both refer
        /// to the same value.
        /// </summary>
        internal double Get_Vert_Radius()
        {
            return m_ver_radius;
        }

        public void Set_Vert_Radius(double rad)
        {
            m_ver_radius = rad;
        }

        internal override int Read_MultiPlatform_File(
            BinaryReader infile,
            int schema_version, bool translate)
        {
            // A null reader returns this class's own error code before anything is read.
            if (infile == null)
            {
                return Errors.CSVGERMPF_OBJECT_NULL;
            }

            // A base read error is returned unchanged, and the four fields keep their previous
            // values.
            int err_code = base.Read_MultiPlatform_File(
                    infile, schema_version, translate);
            if (err_code != Constants.NO_ERROR)
            {
                return err_code;
            }

            // Four doubles follow in a fixed order matching Write_MultiPlatform_File, so an
            // ellipse record takes 32 bytes after the base data.
            m_cen_x = infile.ReadDouble();
            m_cen_y = infile.ReadDouble();
            m_hor_radius = infile.ReadDouble();
            m_ver_radius = infile.ReadDouble();

            return Constants.NO_ERROR;
        }

        internal override void Write_MultiPlatform_File(
            BinaryWriter outfile,
            int schema_version)
        {
            // The base data must be written first so that Read_MultiPlatform_File finds it ahead
            // of the four doubles.
            base.Write_MultiPlatform_File(outfile, schema_version);
            outfile.Write(m_cen_x);
            outfile.Write(m_cen_y);
            outfile.Write(m_hor_radius);
            outfile.Write(m_ver_radius);
        }

        internal override int Format_SVG_Attributes(
           ref string format_str,
           bool omit_name = false,
           bool omit_id = false,
           bool omit_class = false,
           CSVGStyle parent_style = null)
        {
            // Base attributes are appended first. A failure returns before any path text is added.
            int err_code = base.Format_SVG_Attributes(
                   ref format_str,
                   omit_name, omit_id, omit_class, parent_style);
            if (err_code != Constants.NO_ERROR)
            {
                return err_code;
            }

            // Unlike the circle, the two radii are passed separately. A center of (0, 0) with
            // radii 8 and 3 goes to the converter as 0, 0, 8, 3, and the result sits between the
            // path start and end constants.
            string format = Constants.IDS_SVG_PATH_START;
            err_code = base.Convert_Shape_To_Path(
                    m_cen_x, m_cen_y, m_hor_radius, m_ver_radius, ref format);
            if (err_code != Constants.NO_ERROR)
            {
                return err_code;
            }

            // format_str only gains the path after the conversion succeeds. On a conversion error
            // it already holds the base attributes.
            format_str += format;

            format_str += Constants.IDS_SVG_PATH_END;

            return Constants.NO_ERROR;
        }

        public override List<string> Get_All_Classes()
        {
            // Returns a one-item list holding this ellipse's own class, since an ellipse contains
            // no child shapes.
            return new List<string> { m_class };
        }

        /// <summary>
        /// Error codes are offsets 0 to 5 from the ellipse error base.
        /// </summary>
        public static class Errors
        {
            public static int CSVGEC_OBJECT_NULL
            {
                get { return Constants.CSVGEllipse_Error_Base; }
            }

            public static int CSVGEC_INCORRECT_TYPE
            {
                get { return Constants.CSVGEllipse_Error_Base + 1; }
            }

            public static int CSVGEETD_INVALID_ID
            {
                get { return Constants.CSVGEllipse_Error_Base + 2; }
            }

            public static int CSVGEIFD_INVALID_INPUT_PARMS
            {
                get { return Constants.CSVGEllipse_Error_Base + 3; }
            }

            public static int CSVGERMPF_OBJECT_NULL
            {
                get { return Constants.CSVGEllipse_Error_Base + 4; }
            }

            public static int CSVGERMPF_FILE_READ_ERROR
            {
                get { return Constants.CSVGEllipse_Error_Base + 5; }
            }
        }
    }
}
