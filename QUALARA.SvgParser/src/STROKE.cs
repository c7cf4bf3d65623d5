/*
 * Holds one SVG stroke: colour, width, opacity, a dash list, line cap, line join and miter limit.
 * The constructor and Init_Default_Values set the same defaults, and Check_Stroke_Attributes
 * compares against a new STROKE through Equals. GetHashCode covers the same fields as Equals, with
 * dash values taken in order. The MultiPlatform methods write and read the scalars first and then
 * a count-prefixed dash list, so their orders must match. Set_Scale_Factor divides the width and
 * the dashes by a scale.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using static System.Math;

namespace QUALARA.SvgParser
{
    public class STROKE
    {
        public int m_color;
        public double m_width;
        public double m_opacity;
        public List<double> m_dash_array;
        public SVGLineCap m_line_cap;
        public SVGLineJoin m_line_join;
        public uint m_miter_limit;

        public STROKE()
        {
            m_color = -1;
            m_width = Constants.DEFAULT_STROKE_WIDTH;
            m_opacity = Constants.DEFAULT_STROKE_OPACITY;
            m_dash_array = new List<double>(10);
            m_line_cap = SVGLineCap.BUTT;
            m_line_join = SVGLineJoin.MITER;
            m_miter_limit = Constants.DEFAULT_STROKE_MITER_LIMIT;
        }

        public override bool Equals(object obj)
        {
            // Dash lists compare element by element in order, so [1, 2] and [2, 1] are not equal.
            return obj is STROKE r && m_color == r.m_color && m_width == r.m_width &&
                m_opacity == r.m_opacity && m_dash_array.SequenceEqual(r.m_dash_array) &&
                    m_line_cap == r.m_line_cap && m_line_join == r.m_line_join && m_miter_limit == r.m_miter_limit;
        }

        /// <summary>
        /// Clears the existing dash list instead of replacing it, so the same list instance is
        /// kept.
        /// </summary>
        internal void Init_Default_Values()
        {
            m_color = -1;
            m_width = Constants.DEFAULT_STROKE_WIDTH;
            m_opacity = Constants.DEFAULT_STROKE_OPACITY;
            m_dash_array.Clear();
            m_line_cap = SVGLineCap.BUTT;
            m_line_join = SVGLineJoin.MITER;
            m_miter_limit = Constants.DEFAULT_STROKE_MITER_LIMIT;
        }

        internal int Read_MultiPlatform_File(BinaryReader infile, int schema_version)
        {
            if (infile == null) return Errors.CSRMPF_OBJECT_NULL_0;

            int N = 0;

            m_color = infile.ReadInt32();
            m_width = infile.ReadDouble();
            m_opacity = infile.ReadDouble();
            m_line_cap = (SVGLineCap)infile.ReadInt32();
            m_line_join = (SVGLineJoin)infile.ReadInt32();
            m_miter_limit = infile.ReadUInt32();
            // Reads the dash count that Write_MultiPlatform_File stored. A count of 0 or below
            // leaves the list empty.
            N = infile.ReadInt32();

            m_dash_array.Clear();
            if (N > 0)
            {
                Stream stream = infile.BaseStream;
                // On a seekable stream, capacity is capped by the number of doubles left, so a
                // huge count does not cause a large preallocation. With 40 bytes left and N =
                // 1000, capacity is 5, and the sixth ReadDouble throws EndOfStreamException.
                if (stream.CanSeek)
                {
                    long available = Max(0L, (stream.Length - stream.Position) / sizeof(double));
                    m_dash_array.Capacity = (int)Min(N, available);
                }
                for (int i = 0; i < N; ++i)
                {
                    m_dash_array.Add(infile.ReadDouble());
                }
            }

            return Constants.NO_ERROR;
        }

        internal void Write_MultiPlatform_File(BinaryWriter outfile)
        {
            outfile.Write(m_color);
            outfile.Write(m_width);
            outfile.Write(m_opacity);
            outfile.Write((int)m_line_cap);
            outfile.Write((int)m_line_join);
            outfile.Write(m_miter_limit);
            outfile.Write(m_dash_array.Count);
            foreach (var dash in m_dash_array)
                outfile.Write(dash);
        }

        /// <summary>
        /// flag is true when any field, dash values included, differs from a new STROKE. The return
        /// value is always NO_ERROR.
        /// </summary>
        internal int Check_Stroke_Attributes(ref bool flag)
        {
            STROKE default_attrs = new STROKE();

            flag = !Equals(default_attrs);

            return Constants.NO_ERROR;
        }

        internal int Set_Scale_Factor(double scale_factor)
        {
            // The sign is dropped, and a factor of 0 or 1 changes nothing. For example, width 2
            // and dashes [4, 2] with factor -4 become width 0.5 and dashes [1, 0.5].
            scale_factor = Abs(scale_factor);
            if (scale_factor != 0 && scale_factor != 1)
            {
                m_width /= scale_factor;
                int i = -1;
                while (++i < m_dash_array.Count)
                    m_dash_array[i] /= scale_factor;
            }

            return Constants.NO_ERROR;
        }

        public override int GetHashCode()
        {
            int hashCode = -1481300670;
            hashCode = hashCode * -1521134295 + m_color.GetHashCode();
            hashCode = hashCode * -1521134295 + m_width.GetHashCode();
            hashCode = hashCode * -1521134295 + m_opacity.GetHashCode();
            // This hashes the dash values, so it agrees with Equals.
            foreach (var dash in m_dash_array)
                hashCode = hashCode * -1521134295 + dash.GetHashCode();
            hashCode = hashCode * -1521134295 + m_line_cap.GetHashCode();
            hashCode = hashCode * -1521134295 + m_line_join.GetHashCode();
            hashCode = hashCode * -1521134295 + m_miter_limit.GetHashCode();
            return hashCode;
        }

        public static class Errors
        {
            public static int CSRMPF_OBJECT_NULL_0 => Constants.STROKE_Error_Base + 1;

            public static int CSRMPF_FILE_READ_ERROR = Constants.STROKE_Error_Base + 2;
        }
    }
}
