using System.Collections.Generic;
using System.IO;

namespace QUALARA.SvgParser
{
    /// <summary>
    /// General rectangle class used to represent rectangles. 
    /// </summary>
    internal class CSVGRect : CSVGShape
    {
        #region public members

        /// <summary>
        /// The fields are public, so they can be set directly as well as through the setters.
        /// </summary>
        public double m_start_x;
        public double m_start_y;
        public double m_width;
        public double m_height;
 

        #endregion

        #region constructor/destructor
        /// <summary>
        /// A new rectangle starts at the origin with zero size until its fields are set or read
        /// from a file.
        /// </summary>
        public CSVGRect(CSVGGraphics graphics) : base(graphics, SVGShape.RECT)
        {    	m_start_x = 0.0;
	            m_start_y = 0.0;
	            m_width = 0.0;
	            m_height = 0.0;

            // set style owner type
            m_style.Set_Owner_Type(m_type);
	    }
        #endregion

        #region public methods
        /// <summary>
        /// Gets rectangle x where x and y make up the starting pt of the rectangle.
        /// </summary>
        public double Get_Start_X() { return m_start_x; }

        /// <summary>
        /// Sets rectangle x where x and y make up the starting pt of the rectangle.
        /// </summary>
        /// <param name="x">x coordinate.</param>
        public void Set_Start_X(double x) { m_start_x = x; }

        /// <summary>
        /// Gets rectangle y where x and y make up the starting pt of the rectangle.
        /// </summary>
        public double Get_Start_Y() { return m_start_y; }

        /// <summary>
        /// Sets rectangle y where x and y make up the starting pt of the rectangle.
        /// </summary>
        /// <param name="y">y coordinate.</param>
        public void Set_Start_Y(double y) { m_start_y = y; }

        /// <summary>
        /// Gets rectangle width.
        /// </summary>
        public double Get_Width() { return m_width; }

        /// <summary>
        /// Sets rectangle width.
        /// </summary>
        /// <param name="wid">Width.</param>
        public void Set_Width(double wid) { m_width = wid; }

        /// <summary>
        /// Gets rectangle height.
        /// </summary>
        public double Get_Height() { return m_height; }

        /// <summary>
        /// Sets rectangle height.
        /// </summary>
        /// <param name="hgt">Height.</param>
        public void Set_Height(double hgt) { m_height = hgt; }
        #endregion

        #region internal methods
        /// <summary>
        /// Initializes from multi-platform file.
        /// </summary>
        /// <param name="infile">Binary file.</param>
        /// <returns>error code</returns>
        internal override int Read_MultiPlatform_File(BinaryReader infile, int schema_version, bool translate)
        {
            // make sure pointer is valid
            if (infile == null)
            {
                // A null reader is reported through an error code rather than an exception.
                return (Errors.CSVGRRMPF_OBJECT_NULL);
            }

            // call base class first
            int retVal = base.Read_MultiPlatform_File(infile, schema_version, translate);
            if (retVal != Constants.NO_ERROR)
            {
                return (retVal);
            }

            // read in rectangle vars
            this.m_start_x = infile.ReadDouble();
            // The four doubles are read in the order x, y, width, height; Write_MultiPlatform_File
            // must keep the same order.
            this.m_start_y = infile.ReadDouble();
            this.m_width = infile.ReadDouble();
            this.m_height = infile.ReadDouble();

            return (Constants.NO_ERROR);
        }

        /// <summary>
        /// Writes rectangle to multi-platform file.
        /// </summary>
        /// <param name="outfile">Binary file.</param>
        internal override void Write_MultiPlatform_File(BinaryWriter outfile, int schema_version)
        {
            // call base class first
            base.Write_MultiPlatform_File(outfile, schema_version);

            // write out rect variables
            outfile.Write(this.m_start_x);
            // The field order here must match Read_MultiPlatform_File, or reading back will swap
            // coordinates and sizes.
            outfile.Write(this.m_start_y);
            outfile.Write(this.m_width);
            outfile.Write(this.m_height);
        }

        internal override int Format_SVG_Attributes(ref string format_str, bool omit_name = false, bool omit_id = false,
            bool omit_class = false, CSVGStyle parent_style = null)
        {
            int status = base.Format_SVG_Attributes(ref format_str, omit_name, omit_id, omit_class, parent_style);  // call base class first
            if (status != Constants.NO_ERROR)
            {
                return (status);
            }

            // The rectangle is written as path data: the start marker, then the outline built by
            // Convert_Shape_To_Path, then the end marker.
            string buf = Constants.IDS_SVG_PATH_START;
            // On failure nothing from buf is added, but format_str still holds the base attributes
            // already appended.
            status = Convert_Shape_To_Path(this.m_start_x, this.m_start_y, this.m_width, this.m_height, ref buf);
            if (status != Constants.NO_ERROR)
            {
                return (status);
            }
            format_str += buf;

            format_str += Constants.IDS_SVG_PATH_END;

            return Constants.NO_ERROR;
        }
        #endregion

        public override List<string> Get_All_Classes()
        {
            // Only the rectangle's own class is reported, even when it is empty or null.
            return new List<string>() { this.m_class };
        }

        /// <summary>
        /// Errors private to this file
        ///CSVGR - CSVGRect prefix.
        /// </summary>
        static public class Errors
        {
            /// <summary>
            /// Codes are offsets from CSVGRect_Error_Base, from 0 to 6.
            /// </summary>
            public static int CSVGRPSVGS_BUFFER_OVERFLOW { get { return (Constants.CSVGRect_Error_Base); } }
            public static int CSVGRC_OBJECT_NULL { get { return (Constants.CSVGRect_Error_Base + 1); } }
            public static int CSVGRC_INCORRECT_TYPE { get { return (Constants.CSVGRect_Error_Base + 2); } }
            public static int CSVGRETD_INVALID_ID { get { return (Constants.CSVGRect_Error_Base + 3); } }
            public static int CSVGRIFD_INVALID_INPUT_PARMS { get { return (Constants.CSVGRect_Error_Base + 4); } }

            // Multiplatform i/o specific errors
            public static int CSVGRRMPF_OBJECT_NULL { get { return (Constants.CSVGRect_Error_Base + 5); } }
            public static int CSVGRRMPF_FILE_READ_ERROR { get { return (Constants.CSVGRect_Error_Base + 6); } }
        }
    }
}
