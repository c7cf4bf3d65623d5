/*
 * Stores x and y scale values and moves them through a binary stream as two doubles, x first.
 * Read_MultiPlatform_File must read in the order Write_MultiPlatform_File writes. A null reader
 * returns SRMPF_OBJECT_NULL and leaves both fields unchanged.
 */
using System.IO;

namespace QUALARA.SvgParser
{
    public struct SCALE
    {
        public double m_x;

        public double m_y;

        internal int Read_MultiPlatform_File(BinaryReader infile, int schema_version)
        {
            if (infile == null) return Errors.SRMPF_OBJECT_NULL;

            m_x = infile.ReadDouble();
            m_y = infile.ReadDouble();

            return Constants.NO_ERROR;
        }

        internal void Write_MultiPlatform_File(BinaryWriter outfile)
        {
            outfile.Write(m_x);
            outfile.Write(m_y);
        }

        public static class Errors
        {
            public static int SRMPF_OBJECT_NULL => Constants.SCALE_Error_Base;

            public static int SRMPF_FILE_READ_ERROR => Constants.SCALE_Error_Base + 1;
        }

    }
}
