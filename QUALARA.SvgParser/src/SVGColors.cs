/*
 * Keeps a static table that maps integer color codes to the strings written into SVG output, and
 * looks colors up in both directions. The codes are declared as constants. The static constructor
 * fills a private dictionary once, keyed by those constants, before Map or Get_SVG_Color_Index is
 * first used. Map gives callers that dictionary for code-to-string lookups, and
 * Get_SVG_Color_Index scans it to turn a string back into a code. Some codes map to color
 * keywords, others to hex strings or to values read from Constants.
 */
using System;
using System.Collections.Generic;

namespace QUALARA.SvgParser
{
    /// <summary>
    /// A static holder: all lookup state lives in map, and only the static constructor writes to
    /// it.
    /// </summary>
    public static class SVGColors
    {
        /// <summary>
        /// Codes 0 through 151 run in order with no gaps, NONE is -1 and UNKNOWN_SVGCOLOR is -2.
        /// The last six codes are large values far above 151, so they cannot collide with the
        /// sequential ones. UNKNOWN_SVGCOLOR has no entry in map, so Get_SVG_Color_Index never
        /// returns it and Map has no string for it.
        /// </summary>
        public const int
            UNKNOWN_SVGCOLOR = -2,
            NONE = -1,
            ALICEBLUE = 0,
            ANTIQUEWHITE = 1,
            AQUA = 2,
            AQUAMARINE = 3,
            AZURE = 4,
            BEIGE = 5,
            BISQUE = 6,
            BLACK = 7,
            BLANCHEDALMOND = 8,
            BLUE = 9,
            BLUEVIOLET = 10,
            BROWN = 11,
            BURLYWOOD = 12,
            CADETBLUE = 13,
            CHARTREUSE = 14,
            CHOCOLATE = 15,
            CORAL = 16,
            CORNFLOWERBLUE = 17,
            CORNSILK = 18,
            CRIMSON = 19,
            CYAN = 20,
            DARKBLUE = 21,
            DARKCYAN = 22,
            DARKGOLDENROD = 23,
            DARKGRAY = 24,
            DARKGREEN = 25,
            DARKKHAKI = 26,
            DARKMAGENTA = 27,
            DARKOLIVEGREEN = 28,
            DARKORANGE = 29,
            DARKORCHID = 30,
            DARKRED = 31,
            DARKSALMON = 32,
            DARKSEAGREEN = 33,
            DARKSLATEBLUE = 34,
            DARKSLATEGRAY = 35,
            DARKTURQUOISE = 36,
            DARKVIOLET = 37,
            DEEPPINK = 38,
            DEEPSKYBLUE = 39,
            DIMGRAY = 40,
            DODGERBLUE = 41,
            FIREBRICK = 42,
            FLORALWHITE = 43,
            FORESTGREEN = 44,
            FUCHSIA = 45,
            GAINSBORO = 46,
            GHOSTWHITE = 47,
            GOLD = 48,
            GOLDENROD = 49,
            GRAY = 50,
            GREEN = 51,
            GREENYELLOW = 52,
            HONEYDEW = 53,
            HOTPINK = 54,
            INDIANRED = 55,
            INDIGO = 56,
            IVORY = 57,
            KHAKI = 58,
            LAVENDER = 59,
            LAVENDERBLUSH = 60,
            LAWNGREEN = 61,
            LEMONCHIFFON = 62,
            LIGHTBLUE = 63,
            LIGHTCORAL = 64,
            LIGHTCYAN = 65,
            LIGHTGOLDENRODYELLOW = 66,
            LIGHTGRAY = 67,
            LIGHTGREEN = 68,
            LIGHTPINK = 69,
            LIGHTSALMON = 70,
            LIGHTSEAGREEN = 71,
            LIGHTSKYBLUE = 72,
            LIGHTSLATE = 73,
            LIGHTSTEELBLUE = 74,
            LIGHTYELLOW = 75,
            LIME = 76,
            LIMEGREEN = 77,
            LINEN = 78,
            MAGENTA = 79,
            MAROON = 80,
            MEDIUMAQUAMARINE = 81,
            MEDIUMBLUE = 82,
            MEDIUMORCHID = 83,
            MEDIUMPURPLE = 84,
            MEDIUMSEAGREEN = 85,
            MEDIUMSLATEBLUE = 86,
            MEDIUMSPRINGGREEN = 87,
            MEDIUMTURQUOISE = 88,
            MEDIUMVIOLETRED = 89,
            MIDNIGHTBLUE = 90,
            MINTCREAM = 91,
            MISTYROSE = 92,
            MOCCASIN = 93,
            NAVAJOWHITE = 94,
            NAVY = 95,
            OLDLACE = 96,
            OLIVE = 97,
            OLIVEDRAB = 98,
            ORANGE = 99,
            ORANGERED = 100,
            ORCHID = 101,
            PALEGOLDENROD = 102,
            PALEGREEN = 103,
            PALETURQUOISE = 104,
            PALEVIOLETRED = 105,
            PAPAYAWHIP = 106,
            PEACHPUFF = 107,
            PERU = 108,
            PINK = 109,
            PLUM = 110,
            POWDERBLUE = 111,
            PURPLE = 112,
            RED = 113,
            ROSYBROWN = 114,
            ROYALBLUE = 115,
            SADDLEBROWN = 116,
            SALMON = 117,
            SANDYBROWN = 118,
            SEAGREEN = 119,
            SEASHELL = 120,
            SIENNA = 121,
            SILVER = 122,
            SKYBLUE = 123,
            SLATEBLUE = 124,
            SLATEGRAY = 125,
            SNOW = 126,
            SPRINGGREEN = 127,
            STEELBLUE = 128,
            TAN = 129,
            TEAL = 130,
            THISTLE = 131,
            TOMATO = 132,
            TURQUOISE = 133,
            VIOLET = 134,
            WHEAT = 135,
            WHITE = 136,
            WHITESMOKE = 137,
            YELLOW = 138,
            YELLOWGREEN = 139,
            CUSTOM_1 = 140,
            CUSTOM_2 = 141,
            CUSTOM_3 = 142,
            CUSTOM_4 = 143,
            CUSTOM_5 = 144,
            CUSTOM_6 = 145,
            CUSTOM_7 = 146,
            ISO_SEAGREEN = 147,
            ISO_PURPLE = 148,
            ISO_BLUE = 149,
            ISO_GREEN = 150,
            CUSTOM_8 = 151,

            ISO_DEEP_MAGENTA = 0xCC00CC,
            ISO_FIREMAN_RED = 0x2611CE,
            ISO_GRAY = 0x7F7F7F,
            ISO_DARK_GOLD = 0x1D78B7,
            ISO_GREEN2 = 0x68A000,
            ISO_HYDROGEN = 0xB0F0
        ;

        /// <summary>
        /// Keys are the codes declared above and values are the strings written for them. The field
        /// initializer runs before the static constructor body, so the dictionary exists before the
        /// first insert.
        /// </summary>
        private static Dictionary<int, String> map
            = new Dictionary<int, String>();

        /// <summary>
        /// Returns the same dictionary instance typed as read-only, not a copy. Indexing it with a
        /// code that has no entry, such as UNKNOWN_SVGCOLOR, throws KeyNotFoundException, so
        /// callers holding a code that may be unknown should use TryGetValue.
        /// </summary>
        public static IReadOnlyDictionary<int, String> Map { get { return SVGColors.map; } }

        /// <summary>
        /// Runs once, before the first use of Map or Get_SVG_Color_Index. Reading one of the const
        /// codes alone does not trigger it, because constants are inlined at compile time. The
        /// indexer assignment overwrites instead of throwing, so a repeated key would keep only the
        /// last string assigned.
        /// </summary>
        static SVGColors()
        {
            // NONE is the only negative code with an entry, so a code of -1 still yields an output
            // string.
            map[SVGColors.NONE] = "none";
            map[SVGColors.ALICEBLUE] = "aliceblue";
            map[SVGColors.ANTIQUEWHITE] = "antiquewhite";
            map[SVGColors.AQUA] = "aqua";
            map[SVGColors.AQUAMARINE] = "aquamarine";
            map[SVGColors.AZURE] = "azure";
            map[SVGColors.BEIGE] = "beige";
            map[SVGColors.BISQUE] = "bisque";
            map[SVGColors.BLACK] = "black";
            map[SVGColors.BLANCHEDALMOND] = "blanchedalmond";
            map[SVGColors.BLUE] = "blue";
            map[SVGColors.BLUEVIOLET] = "blueviolet";
            map[SVGColors.BROWN] = "brown";
            map[SVGColors.BURLYWOOD] = "burlywood";
            map[SVGColors.CADETBLUE] = "cadetblue";
            map[SVGColors.CHARTREUSE] = "chartreuse";
            map[SVGColors.CHOCOLATE] = "chocolate";
            map[SVGColors.CORAL] = "coral";
            map[SVGColors.CORNFLOWERBLUE] = "cornflowerblue";
            map[SVGColors.CORNSILK] = "cornsilk";
            map[SVGColors.CRIMSON] = "crimson";
            map[SVGColors.CYAN] = "cyan";
            map[SVGColors.DARKBLUE] = "darkblue";
            map[SVGColors.DARKCYAN] = "darkcyan";
            map[SVGColors.DARKGOLDENROD] = "darkgoldenrod";
            map[SVGColors.DARKGRAY] = "darkgray";
            map[SVGColors.DARKGREEN] = "darkgreen";
            map[SVGColors.DARKKHAKI] = "darkkhaki";
            map[SVGColors.DARKMAGENTA] = "darkmagenta";
            map[SVGColors.DARKOLIVEGREEN] = "darkolivegreen";
            map[SVGColors.DARKORANGE] = "darkorange";
            map[SVGColors.DARKORCHID] = "darkorchid";
            map[SVGColors.DARKRED] = "darkred";
            map[SVGColors.DARKSALMON] = "darksalmon";
            map[SVGColors.DARKSEAGREEN] = "darkseagreen";
            map[SVGColors.DARKSLATEBLUE] = "darkslateblue";
            map[SVGColors.DARKSLATEGRAY] = "darkslategray";
            map[SVGColors.DARKTURQUOISE] = "darkturquoise";
            map[SVGColors.DARKVIOLET] = "darkviolet";
            map[SVGColors.DEEPPINK] = "deeppink";
            // Four of the keyword-named codes (DEEPSKYBLUE, LIGHTBLUE, LIGHTGREEN, LIGHTSEAGREEN)
            // store a hex string instead of the keyword. Output for them is that hex form, and
            // Get_SVG_Color_Index finds them only by that exact hex string, not by the keyword
            // name.
            map[SVGColors.DEEPSKYBLUE] = "#00BFFF";
            map[SVGColors.DIMGRAY] = "dimgray";
            map[SVGColors.DODGERBLUE] = "dodgerblue";
            map[SVGColors.FIREBRICK] = "firebrick";
            map[SVGColors.FLORALWHITE] = "floralwhite";
            map[SVGColors.FORESTGREEN] = "forestgreen";
            map[SVGColors.FUCHSIA] = "fuchsia";
            map[SVGColors.GAINSBORO] = "gainsboro";
            map[SVGColors.GHOSTWHITE] = "ghostwhite";
            map[SVGColors.GOLD] = "gold";
            map[SVGColors.GOLDENROD] = "goldenrod";
            map[SVGColors.GRAY] = "gray";
            map[SVGColors.GREEN] = "green";
            map[SVGColors.GREENYELLOW] = "greenyellow";
            map[SVGColors.HONEYDEW] = "honeydew";
            map[SVGColors.HOTPINK] = "hotpink";
            map[SVGColors.INDIANRED] = "indianred";
            map[SVGColors.INDIGO] = "indigo";
            map[SVGColors.IVORY] = "ivory";
            map[SVGColors.KHAKI] = "khaki";
            map[SVGColors.LAVENDER] = "lavender";
            map[SVGColors.LAVENDERBLUSH] = "lavenderblush";
            map[SVGColors.LAWNGREEN] = "lawngreen";
            map[SVGColors.LEMONCHIFFON] = "lemonchiffon";
            map[SVGColors.LIGHTBLUE] = "#ADD8E6";
            map[SVGColors.LIGHTCORAL] = "lightcoral";
            map[SVGColors.LIGHTCYAN] = "lightcyan";
            map[SVGColors.LIGHTGOLDENRODYELLOW] = "lightgoldenrodyellow";
            map[SVGColors.LIGHTGRAY] = "lightgray";
            map[SVGColors.LIGHTGREEN] = "#90EE90";
            map[SVGColors.LIGHTPINK] = "lightpink";
            map[SVGColors.LIGHTSALMON] = "lightsalmon";
            map[SVGColors.LIGHTSEAGREEN] = "#20B2AA";
            map[SVGColors.LIGHTSKYBLUE] = "lightskyblue";
            map[SVGColors.LIGHTSLATE] = "lightslate";
            map[SVGColors.LIGHTSTEELBLUE] = "lightsteelblue";
            map[SVGColors.LIGHTYELLOW] = "lightyellow";
            map[SVGColors.LIME] = "lime";
            map[SVGColors.LIMEGREEN] = "limegreen";
            map[SVGColors.LINEN] = "linen";
            map[SVGColors.MAGENTA] = "magenta";
            map[SVGColors.MAROON] = "maroon";
            map[SVGColors.MEDIUMAQUAMARINE] = "mediumaquamarine";
            map[SVGColors.MEDIUMBLUE] = "mediumblue";
            map[SVGColors.MEDIUMORCHID] = "mediumorchid";
            map[SVGColors.MEDIUMPURPLE] = "mediumpurple";
            map[SVGColors.MEDIUMSEAGREEN] = "mediumseagreen";
            map[SVGColors.MEDIUMSLATEBLUE] = "mediumslateblue";
            map[SVGColors.MEDIUMSPRINGGREEN] = "mediumspringgreen";
            map[SVGColors.MEDIUMTURQUOISE] = "mediumturquoise";
            map[SVGColors.MEDIUMVIOLETRED] = "mediumvioletred";
            map[SVGColors.MIDNIGHTBLUE] = "midnightblue";
            map[SVGColors.MINTCREAM] = "mintcream";
            map[SVGColors.MISTYROSE] = "mistyrose";
            map[SVGColors.MOCCASIN] = "moccasin";
            map[SVGColors.NAVAJOWHITE] = "navajowhite";
            map[SVGColors.NAVY] = "navy";
            map[SVGColors.OLDLACE] = "oldlace";
            map[SVGColors.OLIVE] = "olive";
            map[SVGColors.OLIVEDRAB] = "olivedrab";
            map[SVGColors.ORANGE] = "orange";
            map[SVGColors.ORANGERED] = "orangered";
            map[SVGColors.ORCHID] = "orchid";
            map[SVGColors.PALEGOLDENROD] = "palegoldenrod";
            map[SVGColors.PALEGREEN] = "palegreen";
            map[SVGColors.PALETURQUOISE] = "paleturquoise";
            map[SVGColors.PALEVIOLETRED] = "palevioletred";
            map[SVGColors.PAPAYAWHIP] = "papayawhip";
            map[SVGColors.PEACHPUFF] = "peachpuff";
            map[SVGColors.PERU] = "peru";
            map[SVGColors.PINK] = "pink";
            map[SVGColors.PLUM] = "plum";
            map[SVGColors.POWDERBLUE] = "powderblue";
            map[SVGColors.PURPLE] = "purple";
            map[SVGColors.RED] = "red";
            map[SVGColors.ROSYBROWN] = "rosybrown";
            map[SVGColors.ROYALBLUE] = "royalblue";
            map[SVGColors.SADDLEBROWN] = "saddlebrown";
            map[SVGColors.SALMON] = "salmon";
            map[SVGColors.SANDYBROWN] = "sandybrown";
            map[SVGColors.SEAGREEN] = "seagreen";
            map[SVGColors.SEASHELL] = "seashell";
            map[SVGColors.SIENNA] = "sienna";
            map[SVGColors.SILVER] = "silver";
            map[SVGColors.SKYBLUE] = "skyblue";
            map[SVGColors.SLATEBLUE] = "slateblue";
            map[SVGColors.SLATEGRAY] = "slategray";
            map[SVGColors.SNOW] = "snow";
            map[SVGColors.SPRINGGREEN] = "springgreen";
            map[SVGColors.STEELBLUE] = "steelblue";
            map[SVGColors.TAN] = "tan";
            map[SVGColors.TEAL] = "teal";
            map[SVGColors.THISTLE] = "thistle";
            map[SVGColors.TOMATO] = "tomato";
            map[SVGColors.TURQUOISE] = "turquoise";
            map[SVGColors.VIOLET] = "violet";
            map[SVGColors.WHEAT] = "wheat";
            map[SVGColors.WHITE] = "white";
            map[SVGColors.WHITESMOKE] = "whitesmoke";
            map[SVGColors.YELLOW] = "yellow";
            map[SVGColors.YELLOWGREEN] = "yellowgreen";
            // Codes from CUSTOM_1 onward have no keyword form: each takes either a literal hex
            // string or a string from Constants.
            map[SVGColors.CUSTOM_1] = "#D7FFFF";
            map[SVGColors.CUSTOM_2] = "#CC90CC";
            map[SVGColors.CUSTOM_3] = "#D3F2FE";
            // Values from Constants are read at the moment this constructor runs. If one equals
            // another entry's string, Get_SVG_Color_Index may return either of the two codes.
            map[SVGColors.CUSTOM_4] = Constants.IDS_SVG_TITLEBAR_DZ_COLOR;
            map[SVGColors.CUSTOM_5] = "#123456";
            map[SVGColors.CUSTOM_6] = Constants.IDS_SVG_TITLEBAR_DZ_COLOR_AGA;
            map[SVGColors.CUSTOM_7] = Constants.IDS_SVG_BUTTON_OFF_COLOR;
            map[SVGColors.ISO_SEAGREEN] = Constants.IDS_SVG_ISO_SEAGREEN_COLOR;
            map[SVGColors.ISO_PURPLE] = Constants.IDS_SVG_ISO_PURPLE_COLOR;
            map[SVGColors.ISO_BLUE] = Constants.IDS_SVG_ISO_BLUE_COLOR;
            map[SVGColors.ISO_GREEN] = Constants.IDS_SVG_ISO_GREEN_COLOR;
            map[SVGColors.CUSTOM_8] = "#2A2D3F";

            // These six keys are the large codes declared last. They are ordinary dictionary keys,
            // and nothing in this class derives the output string from the code's numeric value.
            map[SVGColors.ISO_DEEP_MAGENTA] = Constants.IDS_SVG_ISO_DEEP_MAGENTA_COLOR;
            map[SVGColors.ISO_FIREMAN_RED] = Constants.IDS_SVG_ISO_FIREMAN_RED_COLOR;
            map[SVGColors.ISO_GRAY] = Constants.IDS_SVG_ISO_GRAY_COLOR;
            map[SVGColors.ISO_DARK_GOLD] = Constants.IDS_SVG_ISO_DARK_GOLD_COLOR;
            map[SVGColors.ISO_GREEN2] = Constants.IDS_SVG_ISO_GREEN2_COLOR;
            map[SVGColors.ISO_HYDROGEN] = Constants.IDS_SVG_COMP_COLOR_HYDROGEN;
        }

        /// <summary>
        /// Performs the reverse lookup from an output string to its code. It compares with the
        /// string == operator, which is ordinal and case-sensitive: "red" yields 113, but "Red" or
        /// " red" yields -1. Each call scans up to all 159 entries.
        /// </summary>
        public static int Get_SVG_Color_Index(String the_color)
        {
            // When several keys hold the same string, the first one met in enumeration order is
            // returned, and Dictionary does not document that order as insertion order.
            foreach (KeyValuePair<int, String> s in SVGColors.map)
            {
                // A null argument matches only an entry whose value is itself null.
                if (s.Value == the_color)
                {
                    return s.Key;
                }
            }
            // -1 is also the NONE code, so a result of -1 does not tell the two cases apart. For
            // example, Get_SVG_Color_Index("none") returns -1 through the match above, and an
            // unmatched string such as "nocolor" returns -1 here.
            return -1;
        }
    }
}
