/*
 * Models one segment of an SVG path: a move, line, arc or close operation with its start, end and
 * centre points and its arc parameters. Reading and writing exchange the base shape data first.
 * They then exchange the operation as an int, seven doubles, the two arc flags as unsigned ints
 * and finally the three points, each through its own serializer, so both methods must keep that
 * order. Format_SVG_Attributes turns the segment into command text chosen by its operation and
 * replaces near-degenerate arcs with a line to the end point. The owning CSVGPath calls each
 * element in list order when it reads, writes and generates source.
 */
using System;
using System.Globalization;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace QUALARA.SvgParser
{
    public class CSVGPath_Element : CSVGShape
    {
        /// <summary>
        /// Holds UNKNOWN_OP until set. An operation not handled by the switch in
        /// Format_SVG_Attributes contributes only base attributes.
        /// </summary>
        protected SVGPathOp m_path_op;
        protected CSVGPoint m_start_pt;
        protected CSVGPoint m_end_pt;
        /// <summary>
        /// In this class it is assigned only by the constructor and the reader; it has a getter but
        /// no setter.
        /// </summary>
        protected double m_bulge;
        protected double m_inc_angle;
        protected double m_rad_x;   //radius of x axis
        protected double m_rad_y;   //radius of y axis
        protected double m_angle_a; //rotation angle of arc
        protected double m_chord_len;   //length of chord
        protected CSVGPoint m_cen_pt;
        protected double m_x_axis_rot;
        /// <summary>
        /// SVG arc flags are 0 or 1. These values are formatted into the arc text exactly as
        /// stored, with no clamping.
        /// </summary>
        protected uint m_large_arc;
        protected uint m_sweep;

        public CSVGPath_Element(CSVGGraphics graphics) : 
            base(graphics, SVGShape.PATH_ELEMENT)
        {
            m_path_op = SVGPathOp.UNKNOWN_OP;
            // Each element starts with its own points at (0,0), so the reader can fill them in
            // place.
            m_start_pt = new CSVGPoint(graphics, 0, 0);
            m_end_pt = new CSVGPoint(graphics, 0, 0);
            m_bulge = 0;
            m_inc_angle = 0;
            m_angle_a = 0;
            m_chord_len = 0;
            m_rad_x = 0;
            m_rad_y = 0;
            m_cen_pt = new CSVGPoint(graphics, 0, 0);
            m_x_axis_rot = 0;
            m_large_arc = 0;
            m_sweep = 0;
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
                return Errors.CSVGPERMPF_OBJECT_NULL;
            }
            /* get data from base ... */
            err = base.Read_MultiPlatform_File(
                infile, schema_version, translate);
            if (err != Constants.NO_ERROR)
            {
                return (err);
            }
            // The stored int is cast straight to SVGPathOp, so a value with no matching member is
            // kept as it is.
            m_path_op = (SVGPathOp)infile.ReadInt32();
            m_bulge = infile.ReadDouble();
            m_inc_angle = infile.ReadDouble();
            m_rad_x = infile.ReadDouble();
            m_rad_y = infile.ReadDouble();
            m_angle_a = infile.ReadDouble();
            m_chord_len = infile.ReadDouble();
            m_x_axis_rot = infile.ReadDouble();
            // The flags are read as UInt32 to match the uint fields that Write_MultiPlatform_File
            // writes.
            m_large_arc = infile.ReadUInt32();
            m_sweep = infile.ReadUInt32();
            // Points are read into the existing objects after the scalars, and each point reads
            // its own base data first.
            err = m_start_pt.Read_MultiPlatform_File(infile, schema_version, translate);
            if (err != Constants.NO_ERROR)
            {
                return (err);
            }
            err = m_end_pt.Read_MultiPlatform_File(infile, schema_version, translate);
            if (err != Constants.NO_ERROR)
            {
                return (err);
            }
            err = m_cen_pt.Read_MultiPlatform_File(infile, schema_version, translate);
            // The centre point's result becomes the element's result.
            return err;
        }

        internal override void Write_MultiPlatform_File(
            BinaryWriter outfile,
            int schema_version)
        {
            /* write common data */
            base.Write_MultiPlatform_File(
                outfile, schema_version);
            /* write stuff */
            outfile.Write((int)m_path_op);
            outfile.Write(m_bulge);
            outfile.Write(m_inc_angle);
            outfile.Write(m_rad_x);
            outfile.Write(m_rad_y);
            outfile.Write(m_angle_a);
            outfile.Write(m_chord_len);
            outfile.Write(m_x_axis_rot);
            outfile.Write(m_large_arc);
            outfile.Write(m_sweep);
            m_start_pt.Write_MultiPlatform_File(outfile, schema_version);
            m_end_pt.Write_MultiPlatform_File(outfile, schema_version);
            m_cen_pt.Write_MultiPlatform_File(outfile, schema_version);
        }

        internal override int Generate_SVG_Source(
            StringBuilder buf,
            bool omit_name = false,
            bool omit_id = false,
            bool omit_class = false,
            CSVGStyle parent_style = null)
        {
            // Only forwards to the base, keeping the caller's omit flags and parent style.
            return base.Generate_SVG_Source(
                buf, omit_name, omit_id, omit_class, parent_style);
        }

        internal SVGPathOp Get_Path_Op()
        {
            return m_path_op;
        }

        public void Set_Path_Op(SVGPathOp the_op)
        {
            m_path_op = the_op;
        }

        internal CSVGPoint Get_Start_Pt()
        {
            return m_start_pt;
        }

        internal void Set_Start_Pt(CSVGPoint the_pt)
        {
            // Stores the reference, not a copy, so later changes to the_pt show up in this element
            // and in the next write.
            m_start_pt = the_pt;
        }

        internal CSVGPoint Get_End_Pt()
        {
            return m_end_pt;
        }

        public void Set_End_Pt(CSVGPoint the_pt)
        {
            m_end_pt = the_pt;
        }

        internal double Get_Bulge()
        {
            return m_bulge;
        }

        internal double Get_Included_Angle()
        {
            return m_inc_angle;
        }

        internal void Set_Included_Angle(double val)
        {
            m_inc_angle = val;
        }

        internal double Get_Radius_X()
        {
            return m_rad_x;
        }

        public void Set_Radius_X(double dVal)
        {
            m_rad_x = dVal;
        }

        internal double Get_Radius_Y()
        {
            return m_rad_y;
        }

        public void Set_Radius_Y(double dVal)
        {
            m_rad_y = dVal;
        }

        internal double Get_Angle_A()
        {
            return m_angle_a;
        }

        internal void Set_Angle_A(double val)
        {
            m_angle_a = val;
        }

        internal double Get_Chord_Len()
        {
            return m_chord_len;
        }

        internal void Set_Chord_Len(double val)
        {
            m_chord_len = val;
        }

        internal CSVGPoint Get_Cen_Pt()
        {
            return m_cen_pt;
        }

        internal void Set_Cen_pt(CSVGPoint the_pt)
        {
            m_cen_pt = the_pt;
        }

        internal double Get_X_Axis_Rotation()
        {
            return m_x_axis_rot;
        }

        public void Set_X_Axis_Rotation(double val)
        {
            m_x_axis_rot = val;
        }

        internal uint Get_Large_Arc_Flag()
        {
            return m_large_arc;
        }

        public void Set_Large_Arc_Flag(uint val)
        {
            m_large_arc = val;
        }

        internal uint Get_Sweep()
        {
            return m_sweep;
        }

        public void Set_Sweep(uint val)
        {
            m_sweep = val;
        }

        internal override int Format_SVG_Attributes(
            ref string format_str,
            bool omit_name = false,
            bool omit_id = false,
            bool omit_class = false,
            CSVGStyle parent_style = null)
        {
            /* declare variables */
            int err;
            /* get base values */
            err = base.Format_SVG_Attributes(
                ref format_str, false, false, false);
            
            // The base attributes above always use false for every omit flag, whatever the caller
            // passed, and do not receive parent_style. The command name comes from
            // GlobalDeclarations.PATH_OP, indexed by the operation's int value.
            switch (m_path_op)
            {
                case SVGPathOp.MOVETO:
                case SVGPathOp.LINETO:
                    {
                        // Move and line share one format: the command name followed by the end
                        // point. Invariant culture keeps a period as the decimal separator.
                        format_str = format_str + string.Format(
                            CultureInfo.InvariantCulture,
                            Constants.IDS_SVG_PATH_LINE,
                            GlobalDeclarations.PATH_OP[(int)m_path_op].szName,
                            m_end_pt.Get_X(),
                            m_end_pt.Get_Y());
                        break;
                    }
                case SVGPathOp.ARCTO:
                    {
                        /* get max of radii */
                        double max_r = Math.Max(
                            m_rad_x, m_rad_y);
                        /* calculate chord length */
                        double chord = Math.Sqrt(
                            Math.Pow(m_start_pt.Get_X() - m_end_pt.Get_X(),2) +
                            Math.Pow(m_start_pt.Get_Y() - m_end_pt.Get_Y(),2));
                        // The chord is the straight distance from start to end. A chord very small
                        // relative to the larger radius is written as a line to the end point.
                        // Example: start (0,0), end (0.00005,0) and radii 1 and 2 give a chord of
                        // 0.00005 and a ratio of 0.000025, which is below 0.0001, so a line is
                        // emitted.
                        if (max_r > 0 && ((chord / max_r) < 0.0001))
                        {   /* insert zero length line */
                            format_str = format_str + string.Format(
                                CultureInfo.InvariantCulture,
                                Constants.IDS_SVG_PATH_LINE,
                                GlobalDeclarations.PATH_OP[(int)SVGPathOp.LINETO].szName,
                                m_end_pt.Get_X(),
                                m_end_pt.Get_Y());
                        }
                        else if (max_r == 0)   //zero length arc can cause problems
                        {   /* just insert end point of arc rather than arc */
                            format_str = format_str + string.Format(
                                CultureInfo.InvariantCulture,
                                Constants.IDS_SVG_PATH_LINE,
                                GlobalDeclarations.PATH_OP[(int)SVGPathOp.LINETO].szName,
                                m_end_pt.Get_X(),
                                m_end_pt.Get_Y());
                        }
                        else
                        {
                            // Reached when the larger radius is positive and the ratio is at least
                            // 0.0001, or when the larger radius is negative. The start point is
                            // not among these arguments; it matters only for the chord test above.
                            format_str = format_str + string.Format(
                                CultureInfo.InvariantCulture,
                                Constants.IDS_SVG_PATH_ARC,
                                GlobalDeclarations.PATH_OP[(int)m_path_op].szName,
                                m_rad_x,
                                m_rad_y,
                                m_x_axis_rot,
                                m_large_arc,
                                m_sweep,
                                m_end_pt.Get_X(),
                                m_end_pt.Get_Y());
                        }
                        break;

                    }
                case SVGPathOp.CLOSEPATH:
                    {
                        // Close takes no coordinates, so only the close constant is appended.
                        format_str = format_str + Constants.IDS_SVG_PATH_CLOSE;
                        break;
                    }
            }

            // Returns success even for operations the switch does not handle, which add only base
            // attributes.
            return Constants.NO_ERROR;
        }

        public override List<string> Get_All_Classes()
        {
            // Collects the element's own class and the classes of its three points, dropping null
            // or whitespace names. Duplicates are kept.
            return new[] { m_class, m_start_pt.Get_Class(), m_end_pt.Get_Class(), m_cen_pt.Get_Class() }
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .ToList();
        }

        /// <summary>
        /// Each code is the path-element error base plus a fixed offset from 0 to 8.
        /// </summary>
        public static class Errors
        {
            public static int CSVGPEC_OBJECT_NULL
            {
                get
                {
                    return Constants.CSVGPath_Element_Error_Base;
                }
            }
            public static int CSVGPEC_INCORRECT_TYPE
            {
                get
                {
                    return Constants.CSVGPath_Element_Error_Base + 1;
                }
            }
            public static int CSVGPEETD_INVALID_ID
            {
                get
                {
                    return Constants.CSVGPath_Element_Error_Base + 2;
                }
            }
            public static int CSVGPEIFD_INVALID_INPUT_PARMS /* Input parameters invalid */
            {
                get
                {
                    return Constants.CSVGPath_Element_Error_Base + 3;
                }
            }
            public static int CSVGPERMPF_OBJECT_NULL /* Input parameters invalid */
            {
                get
                {
                    return Constants.CSVGPath_Element_Error_Base + 4;
                }
            }
            public static int CSVGPERMPF_FILE_READ_ERROR
            {
                get
                {
                    return Constants.CSVGPath_Element_Error_Base + 5;
                }
            }
            public static int CSVGEFSVGA_BUFFER_OVERFLOW
            {
                get
                {
                    return Constants.CSVGPath_Element_Error_Base + 6;
                }
            }
            public static int CSVGEFSVGA_BUFFER_OVERFLOW_2
            {
                get
                {
                    return Constants.CSVGPath_Element_Error_Base + 7;
                }
            }
            public static int CSVGEFSVGA_BUFFER_OVERFLOW_3
            {
                get
                {
                    return Constants.CSVGPath_Element_Error_Base + 8;
                }
            }
        }
    }
}
