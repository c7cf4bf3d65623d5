/*
 * Defines a group type that is not drawn itself. It reads and writes through its group base, and
 * writes its content as the group map, then the definition, then the reference array, closed by
 * the group end marker.
 */
using System.IO;
using System.Text;
using System.Collections.Generic;
using QUALARA.SvgParser;

namespace QUALARA.SvgParser
{
    /* A CSVGSymbol is a special type container. It cannot be drawn by itself, but can be referenced by <use> for easy re-use.
    */
    public class CSVGSymbol : CSVGGroup
    {
        internal static class Errors
        {
            public static int CSVGSRMPF_OBJECT_NULL { get { return Constants.CSVGSymbol_Error_Base; } }
            public static int CSVGSGSVGSC_OBJECT_NULL { get { return Constants.CSVGSymbol_Error_Base + 1; } }
            public static int CSVGSGSVGSC_BUFFER_OVERFLOW { get { return Constants.CSVGSymbol_Error_Base + 2; } }
        }

        /// <summary>
        /// Records the symbol's shape type as the owner of its style.
        /// </summary>
        public CSVGSymbol(CSVGGraphics graphics) : base(graphics, SVGShape.SYMBOL)
        {
            m_style.Set_Owner_Type(m_type);
        }

        /// <summary>
        /// Rejects a null reader with a symbol-specific code before delegating to the group reader.
        /// </summary>
        internal override int Read_MultiPlatform_File(BinaryReader infile, int schema_version, bool translate)
        {
            if (infile == null)
            {
                return Errors.CSVGSRMPF_OBJECT_NULL;
            }
            return base.Read_MultiPlatform_File(infile, schema_version, translate);
        }

        internal override void Write_MultiPlatform_File(BinaryWriter outfile, int schema_version)
        {
            base.Write_MultiPlatform_File(outfile, schema_version);
        }

        /// <summary>
        /// The three parts must be written in this order. Output stops at the first error, and in
        /// that case the group end marker is not appended, so the buffer is left holding an
        /// unclosed fragment.
        /// </summary>
        internal override int Generate_SVG_Source_Children(StringBuilder buf, bool omit_name = false, bool omit_id = false, bool omit_class = false, CSVGStyle parent_style = null)
        {
            if (buf == null)
            {
                return Errors.CSVGSGSVGSC_OBJECT_NULL;
            }
            int error = base.Generate_SVG_Source_Group_Map(buf);
            if (error != Constants.NO_ERROR)
            {
                return error;
            }
            error = base.Generate_SVG_Source_Definition(buf);
            if (error != Constants.NO_ERROR)
            {
                return error;
            }
            error = base.Generate_SVG_Source_Ref_Array(buf);
            if (error != Constants.NO_ERROR)
            {
                return error;
            }
            buf.Append(Constants.IDS_SVG_GROUP_END);
            return Constants.NO_ERROR;
        }

        public override List<string> Get_All_Classes()
        {
            return base.Get_All_Classes();
        }
    }
}
