/*
 * Stores a single 2D coordinate as a shape, so it carries base shape data and serializes the same
 * way as the other shapes. The two constructors initialise the base differently: one passes
 * SVGShape.POINT alone, and the other passes further type and string arguments along with the
 * coordinates. Path elements use the coordinate-taking constructor. Serialization writes the base
 * data and then x and y as doubles, and the reader takes them back in the same order.
 * Format_SVG_Attributes appends the coordinates through the IDS_SVG_POINT format after the base
 * attributes.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace QUALARA.SvgParser
{
    public class CSVGPoint : CSVGShape
    {
        protected double m_x;
        protected double m_y;

        internal CSVGPoint(
            CSVGGraphics graphics) : base(graphics, SVGShape.POINT)
        {
            m_x = 0;
            m_y = 0;
            m_style.Set_Owner_Type(m_type);
        }

        public CSVGPoint(
            CSVGGraphics graphics,
            double x,
            double y) : base(graphics,
                SVGShape.UNKNOWN_SHAPE, SVGShape.POINT, string.Empty, string.Empty)
        {
            m_x = x;
            m_y = y;
            m_style.Set_Owner_Type(m_type);
        }

        internal override int Read_MultiPlatform_File(
            BinaryReader infile,
            int schema_version,
            bool translate)
        {
            /* declare variables */
            int err;
            /* check for errors */
            if (infile == null) // input parameters not valid...
            {
                // The null check runs before the base read, so a null reader yields this
                // point-specific code.
                return Errors.CSVGPT_OBJECT_NULL_0;
            }
            /* get data from base ... */
            err = base.Read_MultiPlatform_File(
                infile, schema_version, translate);
            if (err != Constants.NO_ERROR)
            {
                return (err);
            }
            // Reads x then y, the order in which Write_MultiPlatform_File writes them.
            m_x = infile.ReadDouble();
            m_y = infile.ReadDouble();

            return Constants.NO_ERROR;
        }

        internal override void Write_MultiPlatform_File(
            BinaryWriter outfile,
            int schema_version)
        {
            /* write common data */
            base.Write_MultiPlatform_File(
                outfile, schema_version);
            /* write point */
            outfile.Write(m_x);
            outfile.Write(m_y);
        }

        internal CSVGPoint Get_Point()
        {
            // Returns this object itself, so changes made through the result alter this point.
            return this;
        }

        internal void Set_Point(double x, double y)
        {
            m_x = x;
            m_y = y;
        }

        internal double Get_X()
        {
            return m_x;
        }

        internal void Set_X(double x)
        {
            m_x = x;
        }

        internal double Get_Y()
        {
            return m_y;
        }

        internal void Set_Y(double y)
        {
            m_y = y;
        }

        internal override int Format_SVG_Attributes(
            ref string format_str,
            bool omit_name = false,
            bool omit_id = false,
            bool omit_class = false,
            CSVGStyle parent_style = null)
        {
            int err;
            /* base attributes must not be omitted */
            err = base.Format_SVG_Attributes(
                ref format_str, false, false, false);
            if (err != Constants.NO_ERROR)
            {
                return err;
            }
            // Invariant culture keeps a period as the decimal separator whatever the current
            // locale. The coordinates are not appended if the base attributes fail.
            format_str = format_str + string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_POINT, m_x, m_y);   
            /* return */
            return Constants.NO_ERROR;
        }

        public override List<string> Get_All_Classes()
        {
            // The class is returned without filtering. CSVGPath_Element drops blank names when it
            // gathers point classes.
            return new List<string>
            {
                m_class
            };
        }

        public static class Errors
        {
            public static int CSVGPETD_INVALID_ID
            {
                get
                {
                    return Constants.CSVGPoint_Error_Base;
                }
            }
            public static int CSVGPT_OBJECT_NULL_0 /* Input parameters invalid */
            {
                get
                {
                    return Constants.CSVGPoint_Error_Base + 1;
                }
            }
            public static int CSVGPRMPF_FILE_READ_ERROR
            {
                get
                {
                    return Constants.CSVGPoint_Error_Base + 2;
                }
            }
            public static int CSVGPFSVGA_BUFFER_OVERFLOW
            {
                get
                {
                    return Constants.CSVGPoint_Error_Base + 3;
                }
            }
        }
    }

}
