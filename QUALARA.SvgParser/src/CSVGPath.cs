/*
 * Holds an SVG path as an ordered list of CSVGPath_Element segments plus a closed flag, on top of
 * the shared shape data from CSVGShape. Reading clears the list and rebuilds it from a count
 * followed by that many serialized elements, each created with this path's graphics object.
 * Writing emits the flag, the count and every element in list order, which is the layout the
 * reader expects. Generate_SVG_Source wraps the elements' output between the path start and end
 * constants, and Get_All_Classes gathers class names from every element and the path itself.
 * Get_Elements exposes the list directly, so callers edit the path in place.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace QUALARA.SvgParser
{
    public class CSVGPath : CSVGShape
    {
        /// <summary>
        /// Order matters: it is the order in which elements are serialized, read back and emitted
        /// as SVG source.
        /// </summary>
        internal List<CSVGPath_Element> m_element_array;
        protected bool m_closed;

        public CSVGPath(CSVGGraphics graphics) : 
            base(graphics, SVGShape.PATH)
        {
            /* initialize member variables */
            m_element_array = new List<CSVGPath_Element>();
            m_closed = false;   /* path open by default */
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
                return Errors.CSVGPRMPF_OBJECT_NULL;
            }
            /* get data from base ... */
            err = base.Read_MultiPlatform_File(
                infile, schema_version, translate);
            if (err != Constants.NO_ERROR)
            {
                return (err);
            }
            /* get member variable values */
            m_closed = (infile.ReadInt32() == 1) ? true : false;
            // A zero or negative count makes the loop below run no times, leaving an empty list.
            int num_el = infile.ReadInt32();    /* num of path elements */
            // Clearing first stops a second read on the same object from appending to elements
            // left by an earlier read.
            Init_Element_Array();
            for (int i = 0; i < num_el; ++i)
            {
                // Each element gets this path's graphics object and reads its own base data and
                // fields starting at the current stream position.
                CSVGPath_Element pel = new CSVGPath_Element(m_graphics);
                err = pel.Read_MultiPlatform_File(infile, schema_version, translate);
                if (err != Constants.NO_ERROR)
                {
                    // On failure the path keeps the elements read so far and drops the failing
                    // one. The list is then partial and the rest of the stream stays unread.
                    return err;
                }
                m_element_array.Add(pel);
            }
            return Constants.NO_ERROR;
        }

        internal override void Write_MultiPlatform_File(
            BinaryWriter outfile,
            int schema_version)
        {
            /* write common data */
            base.Write_MultiPlatform_File(
                outfile, schema_version);
            /* write closed flag (m_closed) */
            outfile.Write(m_closed ? 1 : 0);
            /* write path elements */
            outfile.Write(m_element_array.Count);
            foreach(CSVGPath_Element pel in m_element_array)
            {
                pel.Write_MultiPlatform_File(outfile, schema_version);
            }
        }

        internal override int Generate_SVG_Source(
            StringBuilder buf,
            bool omit_name = false,
            bool omit_id = false,
            bool omit_class = false,
            CSVGStyle parent_style = null)
        {
            /* declare variables */
            int err;
            /* generate source for base element */
            err = base.Generate_SVG_Source(
                buf, omit_name, omit_id, omit_class, parent_style);
            // Base output comes first, and if it fails nothing path-specific is appended.
            if (err != Constants.NO_ERROR)
            {
                return err;
            }
            /* append start of path element */
            buf.Append(Constants.IDS_SVG_PATH_START);
            /* append path elements */
            foreach(CSVGPath_Element pel in m_element_array)
            {
                // Every element is called with all three omit flags set to true, while the
                // caller's parent style is passed through unchanged.
                err = pel.Generate_SVG_Source(
                    buf, true, true, true, parent_style);
                if(err != Constants.NO_ERROR)
                {
                    // An element failure returns before the end constant is appended, leaving buf
                    // with the path start and only part of the elements.
                    return err;
                }
            }
            /* append end of path element */
            buf.Append(Constants.IDS_SVG_PATH_END);

        
            return Constants.NO_ERROR;
        }

        public List<CSVGPath_Element> Get_Elements()
        {
            // Returns the live list, not a copy, so changes made through it alter what is later
            // written and generated.
            return m_element_array;
        }

        internal bool IsClosed()
        {
            return m_closed;
        }

        internal void Set_Closed(bool closed)
        {
            m_closed = closed;
        }

        internal void Init_Element_Array()
        {
            // Called by the reader before refilling. It also drops the references to the existing
            // elements.
            m_element_array.Clear();
        }

        public override List<string> Get_All_Classes()
        {
            // Flattens each element's class list and drops null or whitespace names, then appends
            // the path's own class, unfiltered, at the end. For elements giving ["a"] and [] and a
            // path class "p", the result is ["a", "p"]. Duplicates are kept.
            return m_element_array
                .SelectMany(x => x.Get_All_Classes())
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .Concat(new[] { m_class })
                .ToList();
        }

        /// <summary>
        /// Each code is the path error base plus a fixed offset, recomputed on every access. The
        /// class is internal, so these names are visible only inside the assembly.
        /// </summary>
        internal static class Errors
        {
            public static int CSVGPAEA_MEMORY_EXCEPTION
            {
                get
                {
                    return Constants.CSVGPath_Error_Base;
                }
            }
            public static int CSVGPANETA_OBJECT_NULL
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 1;
                }
            }
            public static int CSVGPANE_MEMORY_EXCEPTION
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 2;
                }
            }
            public static int CSVGPREFA_POINT_NOT_FOUND
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 3;
                }
            }
            public static int CSVGPPSVGS_BUFFER_OVERFLOW
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 4;
                }
            }
            public static int CSVGPPSVGP_OBJECT_NULL
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 5;
                }
            }
            public static int CSVGPGPO_OBJECT_NULL
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 6;
                }
            }
            public static int CSVGPANE_OBJECT_NULL
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 7;
                }
            }
            public static int CSVGPREFA_OBJECT_NULL
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 8;
                }
            }
            public static int CSVGPUTV_OBJECT_NULL
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 9;
                }
            }
            public static int CSVGPUTV_OBJECT_NULL2
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 10;
                }
            }
            public static int CSVGPPSVGS_BUFFER_OVERFLOW_1
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 11;
                }
            }
            public static int CSVGPPSVGS_OBJECT_NULL2
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 13;
                }
            }
            public static int CSVGPPSVGS_BUFFER_OVERFLOW_2
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 14;
                }
            }
            public static int CSVGPIDXFA_OBJECT_NULL
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 15;
                }
            }
            public static int CSVGPIDXFA_OBJECT_NULL2
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 16;
                }
            }
            public static int CSVGPIDXFA_BULGE_INCORRECT
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 17;
                }
            }
            public static int CSVGPIDXFA_UNKNOWN_ENTITY
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 18;
                }
            }
            public static int CSVGPS_OBJECT_NULL
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 19;
                }
            }
            public static int CSVGPCSVGP_OBJECT_NULL
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 20;
                }
            }
            public static int CSVGPCSVGP_MEMORY_EXCEPTION
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 21;
                }
            }
            public static int CSVGGEQUAL_OBJECT_NULL
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 22;
                }
            }
            public static int CSVGPCSVGPASSIGN_OBJECT_NULL
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 23;
                }
            }
            public static int CSVGPCSVGPASSIGN_MEMORY_EXCEPTION
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 24;
                }
            }
            public static int CSVGPC_OBJECT_NULL
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 25;
                }
            }
            public static int CSVGPC_INCORRECT_TYPE
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 26;
                }
            }
            public static int CSVGPETD_INVALID_ID
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 27;
                }
            }
            public static int CSVGPETD_INVALID_ID2
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 28;
                }
            }
            public static int CSVGPETD_OBJECT_NULL
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 29;
                }
            }
            public static int CSVGPIFD_INVALID_INPUT_PARMS
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 30;
                }
            }
            public static int CSVGPCSVGPI_OBJECT_NULL
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 31;
                }
            }
            public static int CSVGPCSVGPI_MEMORY_EXCEPTION
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 32;
                }
            }
            public static int CSVGPRMPF_OBJECT_NULL
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 33;
                }
            }
            public static int CSVGPRMPF_OBJECT_NULL_2
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 34;
                }
            }
            public static int CSVGPRMPF_FILE_READ_ERROR
            {
                get
                {
                    return Constants.CSVGPath_Error_Base + 35;
                }
            }
        }     
    }
}
