/*
 * Holds one SVG fill: a colour, an opacity, a fill rule and a URI reference, all starting at the
 * defaults that the constructor and Init_Default_Values both set. Equals and GetHashCode cover the
 * same four fields, and Check_Fill_Attributes compares against a fresh FILL through Equals to tell
 * whether anything differs from the defaults. The two MultiPlatform methods move colour, opacity
 * and fill rule through a binary stream in one fixed order, so the two must be edited together.
 */
using System;
using System.IO;
using System.Collections.Generic;
using static System.Math;

namespace QUALARA.SvgParser
{
    public class FILL
    {
        /// <summary>
        /// Set to -1 by the constructor and by Init_Default_Values, so the 0 initializer never
        /// survives construction.
        /// </summary>
        public int m_color = 0;

        public double m_opacity;

        public SVGFillRule m_fill_rule;

        public string m_uri_ref;

        public FILL()
        {
            m_color = -1;
            m_opacity = Constants.DEFAULT_FILL_OPACITY;
            m_fill_rule = SVGFillRule.NONZERO;
            m_uri_ref = string.Empty;
        }

        /// <summary>
        /// Must match the constructor field for field, or a reset FILL would not equal a new one
        /// and Check_Fill_Attributes would report a change.
        /// </summary>
        internal void Init_Default_Values()
        {
            m_color = -1;
            m_opacity = Constants.DEFAULT_FILL_OPACITY;
            m_fill_rule = SVGFillRule.NONZERO;
            m_uri_ref = string.Empty;
        }

        public override bool Equals(object obj)
        {
            return obj is FILL r && m_color == r.m_color && m_opacity == r.m_opacity &&
                m_fill_rule == r.m_fill_rule && m_uri_ref == r.m_uri_ref;
        }

        public override int GetHashCode()
        {
            int hashCode = 1241273344;
            hashCode = hashCode * -1521134295 + m_color.GetHashCode();
            hashCode = hashCode * -1521134295 + m_opacity.GetHashCode();
            hashCode = hashCode * -1521134295 + m_fill_rule.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(m_uri_ref);
            return hashCode;
        }

        internal int Check_Fill_Attributes(ref bool flag)
        {
            FILL a = new FILL();
            // A difference in any of the four fields, m_uri_ref included, sets flag to true.
            if (!this.Equals(a))
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return Constants.NO_ERROR;
        }

        internal int Read_MultiPlatform_File(BinaryReader infile, int schema_version)
        {
            if (infile == null) return Errors.CFRMPF_OBJECT_NULL_0;

            // The order is int colour, double opacity, then int fill rule, the same order
            // Write_MultiPlatform_File uses.
            m_color = infile.ReadInt32();
            m_opacity = infile.ReadDouble();
            m_fill_rule = (SVGFillRule)infile.ReadInt32();

            return Constants.NO_ERROR;
        }
        internal void Write_MultiPlatform_File(BinaryWriter outfile)
        {
            outfile.Write(m_color);
            outfile.Write(m_opacity);
            outfile.Write((int)m_fill_rule);
        }

        public static class Errors
        {
            public static int CFRMPF_OBJECT_NULL_0 => Constants.FILL_Error_Base + 1;

            public static int CFRMPF_FILE_READ_ERROR => Constants.FILL_Error_Base + 2;

        }

    }
}
