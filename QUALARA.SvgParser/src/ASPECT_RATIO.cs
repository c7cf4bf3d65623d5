using System;
using System.Linq;

using System.IO;





namespace QUALARA.SvgParser
{
    /// <summary>
    /// Original QtSVG doesn't have this.<br/>
    /// Used to store relevant members from QSvgView for serialization/deserialization.<br/>
    /// QtSvg: The view port will scale the initial view box to match the size of the view port using 
    /// the preserve aspect ratio settings as described in Scaling of Images and File Formats for 
    /// Embedded Fonts: The align and meetOrSlice parameters in the Scaling of Images and File 
    /// Formats for Embedded Fonts section should default to xMidYMid meet.
    /// </summary>
    class ASPECT_RATIO
    {
        /// <summary>
        /// Error codes for this class are offsets from a shared base, so each stays distinct from
        /// other classes' codes only while the base ranges do not overlap.
        /// </summary>
        public static class Errors
        {
            /// <summary>
            /// Object is NULL <br/>
            /// Value 0
            /// </summary>
            public static int CSVGARRMPFF_OBJECT_NULL_0
            {
                get
                {
                    return Constants.ASPECT_RATIO_Error_Base;
                }
            }
            /// <summary>
            /// File read error <br/>
            /// Value 1
            /// </summary>
            public static int CSVGARRMPFF_FILE_READ_ERROR
            {
                get
                {
                    return Constants.ASPECT_RATIO_Error_Base + 1;
                }
            }

        }

        /// <summary>
        /// Horizontal alignment of the view box.
        /// </summary>
        public SVG_VBox_X_Align m_x_align;
        /// <summary>
        /// Vertical alignment of the view box.
        /// </summary>
        public SVG_VBox_Y_Align m_y_align;
        /// <summary>
        /// Meet or slice setting of the view box.
        /// </summary>
        public SVG_Slice m_slice;


        /// <summary>
        /// Defaults to xMin/yMin meet, which is not the xMidYMid meet named in the class summary.
        /// </summary>
        public ASPECT_RATIO()
        {
            m_x_align =SVG_VBox_X_Align.XMIN;
            m_y_align =SVG_VBox_Y_Align.YMIN;
            m_slice = SVG_Slice.MEET;

        }



        /// <summary>
        /// Resets to the same values as the constructor; keep the two in step so a reused object
        /// matches a fresh one.
        /// </summary>
        public void Init_Attributes()
        {
            m_x_align = SVG_VBox_X_Align.XMIN;
            m_y_align = SVG_VBox_Y_Align.YMIN;
            m_slice = SVG_Slice.MEET;
        }



        /// <summary>
        /// Read from file <br/>
        /// NO_ERROR<br/>
        /// CSVGARRMPFF_OBJECT_NULL_0 - the reader is null.
        /// </summary>
        /// <param name="infile"></param>
        /// <param name="schema_version"></param>
        /// <returns></returns>
        public int Read_MultiPlatform_File(BinaryReader infile, int schema_version)
        {
            // Only a null reader is reported as a code; a stream that ends early throws from
            // ReadInt32 instead.
            if (infile == null)
            {
                return Errors.CSVGARRMPFF_OBJECT_NULL_0;
            }

            // The values are cast without range checks, so an integer outside the enum ranges
            // becomes an undefined enum value. The read order must match Write_MultiPlatform_File:
            // x align, y align, slice.
            this.m_x_align = (SVG_VBox_X_Align)infile.ReadInt32();
            this.m_y_align = (SVG_VBox_Y_Align)infile.ReadInt32();
            this.m_slice = (SVG_Slice)infile.ReadInt32();
            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Write to file
        /// </summary>     
        /// <param name="outfile"></param>
        public void Write_MultiPlatform_File(BinaryWriter outfile)
        {
            // Writes three 4-byte little-endian integers, 12 bytes in total, in the order
            // Read_MultiPlatform_File expects.
            outfile.Write((int)this.m_x_align);
            outfile.Write((int)this.m_y_align);
            outfile.Write((int)this.m_slice);
        }
    }
}
