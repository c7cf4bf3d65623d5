/*
 * Reuses CSVGPolyLine for all storage and serialization and differs only in the shape type it
 * passes to the base constructor and in its own error codes. Its reader and writer add no fields,
 * so the serialized layout of a polygon is exactly that of a polyline. The polygon's own code
 * applies only when the reader receives a null stream.
 */
using System.IO;

namespace QUALARA.SvgParser
{
    internal class CSVGPolygon : CSVGPolyLine
    {
        public CSVGPolygon(
            CSVGGraphics graphics) : base(graphics, SVGShape.POLYGON)
        {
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
                // A null reader is reported with the polygon's own code before the polyline reader
                // runs. Otherwise the polyline's result is returned unchanged.
                return Errors.CSVGPGRMPF_OBJECT_NULL;
            }
            /* get data from base ... */
            err = base.Read_MultiPlatform_File(
                infile, schema_version, translate);

            return err;
        }

        internal override void Write_MultiPlatform_File(
            BinaryWriter outfile,
            int schema_version)
        {
            /* write common data */
            base.Write_MultiPlatform_File(
                outfile, schema_version);
        }

        /// <summary>
        /// Each code is the polygon error base plus a fixed offset from 0 to 4, recomputed on every
        /// access.
        /// </summary>
        public static class Errors
        {
            public static int CSVGPC_OBJECT_NULL
            {
                get
                {
                    return Constants.CSVGPolygon_Error_Base;
                }
            }
            public static int CSVGPC_INCORRECT_TYPE
            {
                get
                {
                    return Constants.CSVGPolygon_Error_Base + 1;
                }
            }
            public static int CSVGPETD_INVALID_ID
            {
                get
                {
                    return Constants.CSVGPolygon_Error_Base + 2;
                }
            }
            public static int CSVGPGIFD_INVALID_INPUT_PARMS /* Input parameters invalid */
            {
                get
                {
                    return Constants.CSVGPolygon_Error_Base + 3;
                }
            }
            public static int CSVGPGRMPF_OBJECT_NULL /* Input parameters invalid */
            {
                get
                {
                    return Constants.CSVGPolygon_Error_Base + 4;
                }
            }
        }
    }
}
