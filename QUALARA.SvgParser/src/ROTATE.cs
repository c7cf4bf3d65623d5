/*
 * Stores an angle plus an x and a y value, and moves them through a binary stream as three
 * doubles, angle first. Read and Write must keep that same order. A null reader returns
 * RRMPF_OBJECT_NULL without reading anything.
 */
using System.IO;

namespace QUALARA.SvgParser
{
    public struct ROTATE
    {
        public double m_angle;

        public double m_rot_x;

        public double m_rot_y;

        internal int Read_MultiPlatform_File(BinaryReader infile, int schema_version)
        {
            if (infile == null) return Errors.RRMPF_OBJECT_NULL;

            m_angle = infile.ReadDouble();
            m_rot_x = infile.ReadDouble();
            m_rot_y = infile.ReadDouble();

            return Constants.NO_ERROR;
        }

        internal void Write_MultiPlatform_File(BinaryWriter outfile)
        {
            outfile.Write(m_angle);
            outfile.Write(m_rot_x);
            outfile.Write(m_rot_y);
        }

        internal static class Errors
        {
            public static int RRMPF_OBJECT_NULL => Constants.ROTATE_Error_Base;

            public static int RRMPF_FILE_READ_ERROR => Constants.ROTATE_Error_Base + 1;
        }
    }


}
