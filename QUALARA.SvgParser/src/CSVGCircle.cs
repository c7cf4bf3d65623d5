/*
 * Represents an SVG circle as a center and a radius. It stores and restores those three numbers in
 * the binary multi-platform format, after the shared shape data. It emits the circle as an SVG
 * path rather than as a circle element. Reading and writing both let the base shape go first and
 * then handle center x, center y and radius in that fixed order, so the two methods must change
 * together. SVG output is the base attributes followed by the path that the base builds from the
 * center, using the radius for both axes.
 */
using System.IO;
using System.Collections.Generic;

namespace QUALARA.SvgParser
{
    public class CSVGCircle : CSVGShape
    {
        /// <summary>
        /// Center coordinates and radius, all zero after construction. They are public, so callers
        /// can set them directly as well as through the setters below.
        /// </summary>
        public double m_cen_x;
        public double m_cen_y;
        public double m_radius;


        public CSVGCircle(CSVGGraphics graphics)
        : base(graphics, SVGShape.CIRCLE)
        {
            m_cen_x = 0.0;
            m_cen_y = 0.0;
            m_radius = 0.0;
            // Tells the style which kind of shape owns it, using the type the base constructor
            // stored from SVGShape.CIRCLE.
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

        internal double Get_Radius()
        {
            return m_radius;
        }

        public void Set_Radius(double rad)
        {
            m_radius = rad;
        }

        internal override int Read_MultiPlatform_File(
              BinaryReader infile,
              int schema_version, bool translate)
        {
            // A null reader returns this class's own error code before anything is read.
            if (infile == null)
            {
                return Errors.CSVGCRMPF_OBJECT_NULL;
            }

            // Base shape data comes first in the stream. Any error from it stops the read before
            // the circle's fields change, so they keep their previous values.
            int err_code = base.Read_MultiPlatform_File(
                    infile, schema_version, translate);
            if (err_code != Constants.NO_ERROR)
            {
                return err_code;
            }

            // Three doubles (24 bytes) follow in this order, matching Write_MultiPlatform_File.
            // Changing the order on either side misreads every later value in the file.
            m_cen_x = infile.ReadDouble();
            m_cen_y = infile.ReadDouble();
            m_radius = infile.ReadDouble();

            return Constants.NO_ERROR;
        }

        internal override void Write_MultiPlatform_File(
            BinaryWriter outfile,
            int schema_version)
        {
            base.Write_MultiPlatform_File(outfile, schema_version);
            outfile.Write(m_cen_x);
            outfile.Write(m_cen_y);
            outfile.Write(m_radius);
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

            // The circle becomes a path with equal radii. For example, a center of (10, 20) and a
            // radius of 5 go to the converter as 10, 20, 5, 5.
            string format = Constants.IDS_SVG_PATH_START;
            err_code = base.Convert_Shape_To_Path(
                    m_cen_x, m_cen_y, m_radius, m_radius, ref format);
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
            // Returns a one-item list holding this circle's own class, since a circle contains no
            // child shapes.
            return new List<string> { m_class };
        }

        /// <summary>
        /// Error codes are offsets 0 to 5 from the circle error base.
        /// </summary>
        public static class Errors
        {
            public static int CSVGCC_OBJECT_NULL
            {
                get { return Constants.CSVGCircle_Error_Base; }
            }

            public static int CSVGCC_INCORRECT_TYPE
            {
                get { return Constants.CSVGCircle_Error_Base + 1; }
            }

            public static int CSVGCETD_INVALID_ID
            {
                get { return Constants.CSVGCircle_Error_Base + 2; }
            }

            public static int CSVGCIFD_INVALID_INPUT_PARMS
            {
                get { return Constants.CSVGCircle_Error_Base + 3; }
            }

            public static int CSVGCRMPF_OBJECT_NULL
            {
                get { return Constants.CSVGCircle_Error_Base + 4; }
            }

            public static int CSVGCRMPF_FILE_READ_ERROR
            {
                get { return Constants.CSVGCircle_Error_Base + 5; }
            }
        }
    }
}
