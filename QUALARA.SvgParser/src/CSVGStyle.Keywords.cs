/*
 * Turns the stroke, fill and font settings held in m_stroke, m_fill and m_font into the text of
 * CSS keywords or numbers. Each string getter switches on one stored enum and returns a keyword
 * for the values it names; any other value falls to a default branch that returns butt, miter,
 * nonzero, normal or lr. The numeric getters return the stored field unchanged.
 */
using System.Globalization;

namespace QUALARA.SvgParser
{
    /// <summary>
    /// The keyword half of CSVGStyle: turns the stored stroke, fill and font enums into the CSS
    /// keywords that Format_SVG_*_Attributes write.
    /// </summary>
    public partial class CSVGStyle
    {
        /// <summary>
        /// Colour codes the engine assigns itself; each value is a key of SVGColors.Map.
        /// </summary>
        internal enum Color_Types
        {
            QUALARA_COLOR_BLACK = SVGColors.BLACK
        }

        internal string Get_Stroke_Line_Cap_Str()
        {
            switch (m_stroke.m_line_cap)
            {
                case SVGLineCap.ROUND_CAP: return "round";
                case SVGLineCap.SQUARE: return "square";
                // Every cap other than ROUND_CAP and SQUARE, including an unset value, gives butt.
                default: return "butt";
            }
        }

        internal string Get_Stroke_Line_Join_Str()
        {
            switch (m_stroke.m_line_join)
            {
                case SVGLineJoin.ROUND_JOIN: return "round";
                case SVGLineJoin.BEVEL: return "bevel";
                // Any join other than ROUND_JOIN or BEVEL gives miter, the only join for which the
                // miter limit below has an effect in SVG.
                default: return "miter";
            }
        }

        /// <summary>
        /// Returned as stored; DEFAULT_STROKE_MITER_LIMIT is also a uint (4), so the two compare
        /// without a cast.
        /// </summary>
        internal uint Get_Stroke_Miter_Limit() { return m_stroke.m_miter_limit; }

        internal string Get_Fill_Rule_Str()
        {
            // Only EVENODD gives evenodd; every other value gives nonzero.
            return m_fill.m_fill_rule == SVGFillRule.EVENODD ? "evenodd" : "nonzero";
        }

        internal string Get_Font_Stretch_Str()
        {
            switch (m_font.m_stretch)
            {
                case SVGFont_Stretch.WIDER: return "wider";
                case SVGFont_Stretch.NARROWER: return "narrower";
                case SVGFont_Stretch.ULTRA_CONDENSED: return "ultra-condensed";
                case SVGFont_Stretch.EXTRA_CONDENSED: return "extra-condensed";
                case SVGFont_Stretch.CONDENSED: return "condensed";
                case SVGFont_Stretch.SEMI_CONDENSED: return "semi-condensed";
                case SVGFont_Stretch.SEMI_EXPANDED: return "semi-expanded";
                case SVGFont_Stretch.EXPANDED: return "expanded";
                case SVGFont_Stretch.EXTRA_EXPANDED: return "extra-expanded";
                // The nine named stretches map one to one; any other value writes normal.
                default: return "normal";
            }
        }

        internal string Get_Font_Style_Str()
        {
            switch (m_font.m_style)
            {
                case SVGFont_Style.ITALIC: return "italic";
                case SVGFont_Style.OBLIQUE: return "oblique";
                default: return "normal";
            }
        }

        internal string Get_Font_Variant_Str()
        {
            return m_font.m_variant == SVGFont_Variant.SMALL_CAPS ? "small-caps" : "normal";
        }

        internal string Get_Font_Weight_Str()
        {
            switch (m_font.m_weight)
            {
                case SVGFont_Weight.BOLD: return "bold";
                case SVGFont_Weight.BOLDER: return "bolder";
                case SVGFont_Weight.LIGHTER: return "lighter";
                // THIN to HEAVY follow the CSS numeric scale 100 to 900; 400 comes from the
                // default branch as normal, and 700 is written by BOLD as bold.
                case SVGFont_Weight.THIN: return "100";
                case SVGFont_Weight.EXTRA_LIGHT: return "200";
                case SVGFont_Weight.LIGHT: return "300";
                case SVGFont_Weight.MEDIUM: return "500";
                case SVGFont_Weight.SEMI_BOLD: return "600";
                case SVGFont_Weight.EXTRA_BOLD: return "800";
                case SVGFont_Weight.HEAVY: return "900";
                default: return "normal";
            }
        }

        /// <summary>
        /// Angles are returned as plain numbers; the glyph-orientation templates in Constants
        /// append deg.
        /// </summary>
        internal double Get_Font_Glyph_Hor_Angle() { return m_font.m_glyph_hor_angle; }

        internal double Get_Font_Glyph_Vert_Angle() { return m_font.m_glyph_vert_angle; }

        internal string Get_Font_Writing_Mode()
        {
            switch (m_font.m_write_mode)
            {
                case SVGWrite_Mode.LR_TB: return "lr-tb";
                case SVGWrite_Mode.RL_TB: return "rl-tb";
                case SVGWrite_Mode.TB_RL: return "tb-rl";
                case SVGWrite_Mode.RL: return "rl";
                case SVGWrite_Mode.TB: return "tb";
                default: return "lr";
            }
        }

        /// <summary>
        /// Returned without a unit, and the letter-spacing and word-spacing templates add none, so
        /// the stored value is written as a bare number.
        /// </summary>
        internal double Get_Font_Letter_Spacing() { return m_font.m_letter_space; }

        internal double Get_Font_Word_Spacing() { return m_font.m_word_space; }
    }
}
