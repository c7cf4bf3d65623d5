/*
 * Holds an ordered list of points for a polyline-like shape and moves it through two paths. In the
 * binary round trip the base shape fields come first, then an Int32 point count, then each point
 * in list order, and reading must consume them in that same order. For SVG output the base class
 * writes the element opening, then the points are appended as path data after an M, and the shape
 * type decides how the path ends. A POLYGON with fewer than three points is dropped or turned into
 * a polyline. Get_All_Classes gathers class names from the points and the shape itself.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace QUALARA.SvgParser
{
    /// <summary>
    ///  General polyline class used to represent polylines, polygons as well as building boundaries.
    /// </summary>
    internal class CSVGPolyLine : CSVGShape
    {
        #region protected members

        /// <summary>
        /// Points in drawing order; they are read, written and emitted in list order, and
        /// Get_Points hands out this same list object.
        /// </summary>
        protected List<CSVGPoint> m_point_array;

        #endregion

        #region constructor/destructor
        /// <summary>
        /// Builds an open polyline; the style is told its owner's type only after the base
        /// constructor has set m_type.
        /// </summary>
        public CSVGPolyLine(CSVGGraphics graphics) : base(graphics, SVGShape.POLYLINE)
        {
            m_point_array = new List<CSVGPoint>();
            m_style.Set_Owner_Type(m_type);           // set style owner type
        }

        /// <summary>
        /// Lets the caller choose the shape type, such as POLYGON; that type later decides how
        /// Generate_SVG_Source ends the path.
        /// </summary>
        public CSVGPolyLine(CSVGGraphics graphics, SVGShape the_type) : base(graphics, the_type)
        {
            m_point_array = new List<CSVGPoint>();
            m_style.Set_Owner_Type(m_type);           // set style owner type
        }
        #endregion

        #region public methods

        /// <summary>
        /// Gets the list of all the points in the m_point_array
        /// </summary>
        public List<CSVGPoint> Get_Points()
        {
            // Returns the stored list itself rather than a copy, so a caller that adds or removes
            // points changes this shape.
            return m_point_array;
        }

        #endregion

        #region internal methods
        /// <summary>
        /// Initializes from multi-platform file.
        /// </summary>
        /// <param name="infile">Binary file.</param>
        /// <returns>error code</returns>
        internal override int Read_MultiPlatform_File(BinaryReader infile, int schema_version, bool translate)
        {
            // A null reader is rejected before the base read, so nothing is consumed from the
            // stream.
            if (infile == null)
            {
                return (Errors.CSVGPLRMPF_OBJECT_NULL);
            }

            // call base class first
            int retVal = base.Read_MultiPlatform_File(infile, schema_version, translate);
            // A base failure stops reading here, because the point count that follows would be
            // read from the wrong stream position.
            if (retVal != Constants.NO_ERROR)
            {
                return (retVal);
            }

            // get number of poitns
            int num_pts = infile.ReadInt32();

            // read points
            Init_Point_Array();
            // The list was just cleared, so a second read replaces the points instead of appending
            // to them; with a count of zero or below the loop does not run and the list stays
            // empty.
            for (int i = 0; i < num_pts; i++)
            {
                CSVGPoint pt = new CSVGPoint(m_graphics);
                // The point is added before its fields are read, so after a failed read the list
                // holds the points read so far plus this partly read one.
                m_point_array.Add(pt);
                retVal = pt.Read_MultiPlatform_File(infile, schema_version, translate);
                if (retVal != Constants.NO_ERROR)
                {
                    return (retVal);
                }
            } // for each point

            return (Constants.NO_ERROR);
        }

        /// <summary>
        /// Writes polyline to multi-platform file.
        /// </summary>
        /// <param name="outfile">Binary file.</param>
        internal override void Write_MultiPlatform_File(BinaryWriter outfile, int schema_version)
        {
            // call base class first
            base.Write_MultiPlatform_File(outfile, schema_version);

            // write out number of points
            outfile.Write(m_point_array.Count);

            // write out points
            foreach (var point in m_point_array)
            {
                // Each point writes its own fields after the Int32 count, in the order
                // Read_MultiPlatform_File reads them back.
                point.Write_MultiPlatform_File(outfile, schema_version);
            }
        }

        /// <summary>
        /// Adds no attributes of its own; the points reach the output through Generate_SVG_Source,
        /// not through the attribute string.
        /// </summary>
        internal override int Format_SVG_Attributes(ref string format_str, bool omit_name = false, bool omit_id = false,
            bool omit_class = false, CSVGStyle parent_style = null)
        {
            return base.Format_SVG_Attributes(ref format_str, omit_name, omit_id, omit_class, parent_style);
        }
        /// <summary>
        /// Generates polyline SVG source.
        /// </summary>
        /// <param name="buf">output buffer.</param>
        internal override int Generate_SVG_Source(System.Text.StringBuilder buf, bool omit_name = false,
            bool omit_id = false, bool omit_class = false, CSVGStyle parent_style = null)
        {
            // Trace for a POLYGON: with 0 or 1 point nothing is appended; with 2 points the type
            // becomes POLYLINE and an open two-point path is emitted; with 3 or more the path is
            // closed with 'Z'.
            int status = Constants.NO_ERROR;

            // ignore polygons with < 3 points
            if (Get_Type() == SVGShape.POLYGON && m_point_array.Count <= 2)
            {
                if (m_point_array.Count == 2)
                {
                    // build a line instead of a polygon
                    Set_Type(SVGShape.POLYLINE);
                    // The type change made above stays on the object, so later calls on this shape
                    // see POLYLINE.
                    status = base.Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);  // call base class first
                }
                else
                {
                    return (Constants.NO_ERROR);
                }
            }
            else
            {
                status = base.Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);  // call base class first
            }

            // Stops before any path data is appended when the base opening fails.
            if (status != Constants.NO_ERROR)
            {
                return (status);
            }

            // add beginning of poly command
            buf.AppendFormat(CultureInfo.InvariantCulture, "{0}M", Constants.IDS_SVG_PATH_START);

            // add in points
            foreach (var point in m_point_array)
            {
                // Each point is emitted with name, id and class omitted, so only its coordinates
                // join the path data after the leading M.
                status = point.Generate_SVG_Source(buf, true, true, true, parent_style);
                if (status != Constants.NO_ERROR)
                {
                    return (status);
                }
            }

            // The ending depends on the type at this point: POLYLINE leaves the path open, POLYGON
            // adds 'Z' to close it first, and any other type given to the constructor ends with
            // the polyline end marker instead.
            if (Get_Type() == SVGShape.POLYLINE)
            {
                buf.Append(Constants.IDS_SVG_PATH_END);
            }
            else if (Get_Type() == SVGShape.POLYGON)
            {
                buf.Append('Z');
                buf.Append(Constants.IDS_SVG_PATH_END);
            }
            else
            {
                buf.Append(Constants.IDS_SVG_POLYLINE_END);
            }

            return Constants.NO_ERROR;
        }
        #endregion

        #region protected methods

        /// <summary>
        /// Clears the existing list rather than replacing it, so a list returned earlier by
        /// Get_Points is emptied too.
        /// </summary>
        protected void Init_Point_Array()
        {
            m_point_array.Clear();
        }

        #endregion

        public override List<string> Get_All_Classes()
        {
            // Point classes come first, with null or whitespace entries dropped; this shape's own
            // m_class is added last without that filter.
            return m_point_array.SelectMany(x => x.Get_All_Classes()).Where(x => !string.IsNullOrWhiteSpace(x)).Concat(new[] { m_class }).ToList();
        }

        /// <summary>
        ///Errors private to this file
        ///CSVGPL - CSVGPolyLine prefix.
        /// </summary>

        public static class Errors
        {
            /// <summary>
            /// Each code is CSVGPolyLine_Error_Base plus a fixed offset; Read_MultiPlatform_File
            /// returns CSVGPLRMPF_OBJECT_NULL, which is base plus 27, for a null reader.
            /// </summary>
            public static int CSVGPAPA_MEMORY_EXCEPTION { get { return (Constants.CSVGPolyLine_Error_Base); } }
            public static int CSVGPLRMPF_OBJECT_NULL_2 { get { return (Constants.CSVGPolyLine_Error_Base + 1); } }
            public static int CSVGPLAPTA_MEMORY_EXCEPTION { get { return (Constants.CSVGPolyLine_Error_Base + 2); } }
            public static int CSVGPLRPFA_POINT_NOT_FOUND { get { return (Constants.CSVGPolyLine_Error_Base + 3); } }
            public static int CSVGPLAPTA_OBJECT_NULL { get { return (Constants.CSVGPolyLine_Error_Base + 4); } }
            public static int CSVGPLUTV_OBJECT_NULL { get { return (Constants.CSVGPolyLine_Error_Base + 5); } }
            public static int CSVGPLUTV_OBJECT_NULL2 { get { return (Constants.CSVGPolyLine_Error_Base + 6); } }
            public static int CSVGPLPSVGS_BUFFER_OVERFLOW_1 { get { return (Constants.CSVGPolyLine_Error_Base + 8); } }
            public static int CSVGPLPSVGS_BUFFER_OVERFLOW_2 { get { return (Constants.CSVGPolyLine_Error_Base + 9); } }
            public static int CSVGPLPSVGS_OBJECT_NULL2 { get { return (Constants.CSVGPolyLine_Error_Base + 10); } }
            public static int CSVGPLIDXFA_OBJECT_NULL { get { return (Constants.CSVGPolyLine_Error_Base + 11); } }
            public static int CSVGPLIDXFA_OBJECT_NUL2 { get { return (Constants.CSVGPolyLine_Error_Base + 12); } }
            public static int CSVGPLS_OBJECT_NULL { get { return (Constants.CSVGPolyLine_Error_Base + 13); } }
            public static int CSVGPLDPA_OBJECT_NULL { get { return (Constants.CSVGPolyLine_Error_Base + 14); } }
            public static int CSVGPLRPFA_OBJECT_NULL { get { return (Constants.CSVGPolyLine_Error_Base + 15); } }
            public static int CSVGPLCSVGPL_OBJECT_NULL { get { return (Constants.CSVGPolyLine_Error_Base + 16); } }
            public static int CSVGPLCSVGPL_MEMORY_EXCEPTION { get { return (Constants.CSVGPolyLine_Error_Base + 17); } }
            public static int CSVGPLEQUAL_OBJECT_NULL { get { return (Constants.CSVGPolyLine_Error_Base + 18); } }
            public static int CSVGPLCSVGPLASSIGN_OBJECT_NULL { get { return (Constants.CSVGPolyLine_Error_Base + 19); } }
            public static int CSVGPLCSVGPLASSIGN_MEMORY_EXCEPTION { get { return (Constants.CSVGPolyLine_Error_Base + 20); } }
            public static int CSVGPLC_OBJECT_NULL { get { return (Constants.CSVGPolyLine_Error_Base + 21); } }
            public static int CSVGPLC_INCORRECT_TYPE { get { return (Constants.CSVGPolyLine_Error_Base + 22); } }
            public static int CSVGPLETD_INVALID_ID { get { return (Constants.CSVGPolyLine_Error_Base + 23); } }
            public static int CSVGPLETD_OBJECT_NULL { get { return (Constants.CSVGPolyLine_Error_Base + 24); } }
            public static int CSVGPLIFD_INVALID_INPUT_PARMS { get { return (Constants.CSVGPolyLine_Error_Base + 25); } }
            public static int CSVGPLCSVGPLI_OBJECT_NULL { get { return (Constants.CSVGPolyLine_Error_Base + 26); } }
            public static int CSVGPLRMPF_OBJECT_NULL { get { return (Constants.CSVGPolyLine_Error_Base + 27); } }
            public static int CSVGPLRMPF_FILE_READ_ERROR { get { return Constants.CSVGPolyLine_Error_Base + 28; } }
        }
    }
}
