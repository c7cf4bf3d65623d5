/*
 * Represents a straight segment between two points, storing its four coordinates beside the data
 * its CSVGShape base keeps. Coordinates are set through the public setters and read back through
 * internal getters. Read_MultiPlatform_File and Write_MultiPlatform_File exchange the base data
 * first. They then exchange start x, start y, end x and end y as doubles, so the two methods must
 * keep the same order. When formatted for SVG, the segment is emitted as a path built by the
 * base's Convert_Shape_To_Path, and a zero-length segment produces no output at all.
 */
using System.Collections.Generic;
using System.IO;

namespace QUALARA.SvgParser
{
    public class CSVGLine : CSVGShape
    {
        /// <summary>
        /// The constructor sets all four coordinates to zero. Setting only some of them can leave
        /// the segment as a single point, which Format_SVG_Attributes then skips.
        /// </summary>
        internal double m_start_x;
        internal double m_start_y;
        internal double m_end_x;
        internal double m_end_y;

        /// <summary>
        /// Passes SVGShape.LINE to the base, then tags the style with the type the base recorded so
        /// the style knows which shape owns it.
        /// </summary>
        public CSVGLine(
            CSVGGraphics graphics) : base(graphics, SVGShape.LINE)
        {
            m_start_x = 0;
            m_start_y = 0;
            m_end_x = 0;
            m_end_y = 0;
            m_style.Set_Owner_Type(m_type);
        }

        internal double Get_Start_X()
        {
            return m_start_x;
        }

        public void Set_Start_X(double x)
        {
            m_start_x = x;
        }

        internal double Get_Start_Y()
        {
            return m_start_y;
        }

        public void Set_Start_Y(double y)
        {
            m_start_y = y;
        }

        internal double Get_End_X()
        {
            return m_end_x;
        }

        public void Set_End_X(double x)
        {
            m_end_x = x;
        }

        internal double Get_End_Y()
        {
            return m_end_y;
        }

        public void Set_End_Y(double y)
        {
            m_end_y = y;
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
                // The null check runs before the base read, so a missing reader is reported with
                // this line-specific code rather than a base code.
                return Errors.CSVGLRMPF_OBJECT_NULL;
            }
            /* get data from base ... */
            err = base.Read_MultiPlatform_File(
                infile, schema_version, translate);
            if (err != Constants.NO_ERROR)
            {
                // A base failure returns at once, leaving the coordinates as they were before the
                // call.
                return (err);
            }
            /* get line */
            m_start_x = infile.ReadDouble();
            m_start_y = infile.ReadDouble();
            m_end_x = infile.ReadDouble();
            m_end_y = infile.ReadDouble();
            /* return */
            return Constants.NO_ERROR;
        }

        internal override void Write_MultiPlatform_File(
            BinaryWriter outfile,
            int schema_version)
        {
            /* write common data */
            base.Write_MultiPlatform_File(
                outfile, schema_version);
            /* write stuff */
            outfile.Write(m_start_x);
            outfile.Write(m_start_y);
            outfile.Write(m_end_x);
            outfile.Write(m_end_y);
        }

        internal override int Format_SVG_Attributes(
            ref string format_str,
            bool omit_name = false,
            bool omit_id = false,
            bool omit_class = false,
            CSVGStyle parent_style = null)
        {
            // When both ends are exactly equal, for example (3,4) to (3,4), this returns success
            // with format_str unchanged, so neither base attributes nor a path are appended.
            if (m_start_x == m_end_x && m_start_y == m_end_y)
            {
                return Constants.NO_ERROR;
            }

            int err = base.Format_SVG_Attributes(
                ref format_str, omit_name, omit_id, omit_class, parent_style);
            if (err != Constants.NO_ERROR)
            {
                return err;
            }
            // The path text begins with the start constant, and Convert_Shape_To_Path appends to
            // it through the ref parameter. The end constant is added only after conversion
            // succeeds, so a failed conversion leaves format_str holding just the base attributes.
            string path = Constants.IDS_SVG_PATH_START;
            err = base.Convert_Shape_To_Path(
                m_start_x, m_start_y, m_end_x, m_end_y, ref path);
            if (err != Constants.NO_ERROR)
            {
                return err;
            }
            format_str = format_str + path;
            format_str = format_str + Constants.IDS_SVG_PATH_END;

            return Constants.NO_ERROR;
        }

        public override List<string> Get_All_Classes()
        {
            // The own class is returned unfiltered, so the list can hold a null or blank entry,
            // unlike the filtered list a path element returns.
            return new List<string>
            {
                m_class
            };
        }

        /// <summary>
        /// Each code is the line error base plus a fixed offset from 0 to 6, computed anew on every
        /// access.
        /// </summary>
        public static class Errors
        {
            public static int CSVGLPSVGS_BUFFER_OVERFLOW
            {
                get
                {
                    return Constants.CSVGLine_Error_Base;
                }
            }
            public static int CSVGLC_OBJECT_NULL
            {
                get
                {
                    return Constants.CSVGLine_Error_Base + 1;
                }
            }
            public static int CSVGLC_INCORRECT_TYPE
            {
                get
                {
                    return Constants.CSVGLine_Error_Base + 2;
                }
            }
            public static int CSVGLETD_INVALID_ID
            {
                get
                {
                    return Constants.CSVGLine_Error_Base + 3;
                }
            }
            public static int CSVGLIFD_INVALID_INPUT_PARMS /* Input parameters invalid */
            {
                get
                {
                    return Constants.CSVGLine_Error_Base + 4;
                }
            }
            public static int CSVGLRMPF_OBJECT_NULL /* Input parameters invalid */
            {
                get
                {
                    return Constants.CSVGLine_Error_Base + 5;
                }
            }
            public static int CSVGLRMPF_FILE_READ_ERROR
            {
                get
                {
                    return Constants.CSVGLine_Error_Base + 6;
                }
            }
        }
    }
}
