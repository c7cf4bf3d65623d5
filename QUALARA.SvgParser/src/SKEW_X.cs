/*
 * Stores one skew angle and moves it through a binary stream as a single double. A null reader
 * returns SXRMPF_OBJECT_NULL and leaves m_angle unchanged. Otherwise the method reports NO_ERROR
 * once the double is read.
 */
using System.IO;

namespace QUALARA.SvgParser
{
    internal struct SKEW_X
    {
        public double m_angle;

        public int Read_MultiPlatform_File(BinaryReader infile, int schema_version)
        {
            if (infile == null) return Errors.SXRMPF_OBJECT_NULL;

            m_angle = infile.ReadDouble();

            return Constants.NO_ERROR;
        }

        public void Write_MultiPlatform_File(BinaryWriter outfile)
        {
            outfile.Write(m_angle);
        }

        public static class Errors
        {
            public static int SXRMPF_OBJECT_NULL => Constants.SKEW_X_Error_Base;

            public static int SXRMPF_FILE_READ_ERROR => Constants.SKEW_X_Error_Base + 1;
        }

    }
}
