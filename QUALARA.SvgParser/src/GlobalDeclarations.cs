/*
 * Holds fixed tables of SVG keyword strings, each an array of one-string structs. Every table
 * keeps a placeholder at index 0, so its first real keyword sits at index 1, and an index lookup
 * should not use 0. The tables share no state with each other and are read as plain static arrays.
 */
namespace QUALARA.SvgParser
{
	internal static class GlobalDeclarations
	{
		/// <summary>
		/// Wraps a single keyword so that every table has the same element type.
		/// </summary>
		public struct SVG_ENUM_STRUCT
		{
			public string szName;
		}

		/// <summary>
		/// Holds the text-anchor keywords at indices 1 to 3.
		/// </summary>
		public static SVG_ENUM_STRUCT[] TEXT_ANCHOR = new[]
		{
			new SVG_ENUM_STRUCT() { szName = "placeholder for index=0" },
			new SVG_ENUM_STRUCT() { szName = "start" },
			new SVG_ENUM_STRUCT() { szName = "middle" },
			new SVG_ENUM_STRUCT() { szName = "end" },
		};

		/// <summary>
		/// Holds the text-decoration keywords: index 1 is none, and indices 2 to 5 are the
		/// decorations.
		/// </summary>
		public static SVG_ENUM_STRUCT[] TEXT_DECORATION = new[]
		{
			new SVG_ENUM_STRUCT() { szName = "placeholder for index=0" },
			new SVG_ENUM_STRUCT() { szName = "none" },
			new SVG_ENUM_STRUCT() { szName = "underline" },
			new SVG_ENUM_STRUCT() { szName = "overline" },
			new SVG_ENUM_STRUCT() { szName = "line-through" },
			new SVG_ENUM_STRUCT() { szName = "blink" },
		};

		/// <summary>
		/// Holds the xml:space values: 1 is default and 2 is preserve.
		/// </summary>
		public static SVG_ENUM_STRUCT[] SVG_SPACE = new[]
		{
			new SVG_ENUM_STRUCT() { szName = "placeholder for index=0" },
			new SVG_ENUM_STRUCT() { szName = "default" },
			new SVG_ENUM_STRUCT() { szName = "preserve" },
		};

		/// <summary>
		/// Holds the meetOrSlice part of preserveAspectRatio: 1 is meet and 2 is slice.
		/// </summary>
		public static SVG_ENUM_STRUCT[] SLICE_SPEC = new[]
		{
			new SVG_ENUM_STRUCT() { szName = "placeholder for index=0" },
			new SVG_ENUM_STRUCT() { szName = "meet" },
			new SVG_ENUM_STRUCT() { szName = "slice" },
		};

		/// <summary>
		/// Holds the x part of an alignment value, which joins a VB_Y_ALIGN entry to form one
		/// keyword. For example, index 2 here and index 2 there give xMid + YMid = xMidYMid.
		/// </summary>
		public static SVG_ENUM_STRUCT[] VB_X_ALIGN = new[]
		{
			new SVG_ENUM_STRUCT() { szName = "placeholder for index=0" },
			new SVG_ENUM_STRUCT() { szName = "xMin" },
			new SVG_ENUM_STRUCT() { szName = "xMid" },
			new SVG_ENUM_STRUCT() { szName = "xMax" },
		};

		/// <summary>
		/// The names start with a capital Y so they can follow an x part directly, as in xMinYMax
		/// from index 1 here and index 3 there.
		/// </summary>
		public static SVG_ENUM_STRUCT[] VB_Y_ALIGN = new[]
		{
			new SVG_ENUM_STRUCT() { szName = "placeholder for index=0" },
			new SVG_ENUM_STRUCT() { szName = "YMin" },
			new SVG_ENUM_STRUCT() { szName = "YMid" },
			new SVG_ENUM_STRUCT() { szName = "YMax" },
		};

		/// <summary>
		/// Holds the display values at indices 1 to 16, with none last at 16.
		/// </summary>
		public static SVG_ENUM_STRUCT[] SVG_DISPLAY = new[]
		{
			new SVG_ENUM_STRUCT() { szName = "placeholder for index=0" },
			new SVG_ENUM_STRUCT() { szName = "inline" },
			new SVG_ENUM_STRUCT() { szName = "block" },
			new SVG_ENUM_STRUCT() { szName = "list_item" },
			new SVG_ENUM_STRUCT() { szName = "run_in" },
			new SVG_ENUM_STRUCT() { szName = "compact" },
			new SVG_ENUM_STRUCT() { szName = "marker" },
			new SVG_ENUM_STRUCT() { szName = "table" },
			new SVG_ENUM_STRUCT() { szName = "inline_table" },
			new SVG_ENUM_STRUCT() { szName = "table_row_group" },
			new SVG_ENUM_STRUCT() { szName = "table_footer_group" },
			new SVG_ENUM_STRUCT() { szName = "table_row" },
			new SVG_ENUM_STRUCT() { szName = "table_column_group" },
			new SVG_ENUM_STRUCT() { szName = "table_column" },
			new SVG_ENUM_STRUCT() { szName = "table_cell" },
			new SVG_ENUM_STRUCT() { szName = "table_caption" },
			new SVG_ENUM_STRUCT() { szName = "none" },
		};

		/// <summary>
		/// Holds event attribute names: 1 is none, and the handlers run from onclick at 2 to
		/// oncontextmenu at 19.
		/// </summary>
		public static SVG_ENUM_STRUCT[] SVG_EVENT_TYPE = new[]
		{
			new SVG_ENUM_STRUCT() { szName = "placeholder for index=0" },
			new SVG_ENUM_STRUCT() { szName = "none" },
			new SVG_ENUM_STRUCT() { szName = "onclick" },
			new SVG_ENUM_STRUCT() { szName = "onchange" },
			new SVG_ENUM_STRUCT() { szName = "onerror" },
			new SVG_ENUM_STRUCT() { szName = "onfocus" },
			new SVG_ENUM_STRUCT() { szName = "onmousedown" },
			new SVG_ENUM_STRUCT() { szName = "onmouseover" },
			new SVG_ENUM_STRUCT() { szName = "onmouseout" },
			new SVG_ENUM_STRUCT() { szName = "onmousemove" },
			new SVG_ENUM_STRUCT() { szName = "onmouseup" },
			new SVG_ENUM_STRUCT() { szName = "onmove" },
			new SVG_ENUM_STRUCT() { szName = "onload" },
			new SVG_ENUM_STRUCT() { szName = "onreset" },
			new SVG_ENUM_STRUCT() { szName = "onresize" },
			new SVG_ENUM_STRUCT() { szName = "onsubmit" },
			new SVG_ENUM_STRUCT() { szName = "onselect" },
			new SVG_ENUM_STRUCT() { szName = "onscroll" },
			new SVG_ENUM_STRUCT() { szName = "onunload" },
			new SVG_ENUM_STRUCT() { szName = "oncontextmenu" },
		};

		/// <summary>
		/// Holds function names: 1 is none, and 2 and 3 are the two named functions.
		/// </summary>
		public static SVG_ENUM_STRUCT[] SVG_EVENT_FUNC = new[]
		{
			new SVG_ENUM_STRUCT() { szName = "placeholder for index=0" },
			new SVG_ENUM_STRUCT() { szName = "none" },
			new SVG_ENUM_STRUCT() { szName = "ShowAttributes" },
			new SVG_ENUM_STRUCT() { szName = "ShowPicture" },
		};

		/// <summary>
		/// Holds element names by index. Several indices share a name ('g' at 4, 18 and 20, and
		/// 'text' at 15 and 16), so an index gives one name, but a name cannot give back a single
		/// index.
		/// </summary>
		public static SVG_ENUM_STRUCT[] SVG_SHAPE = new[]
		{
			new SVG_ENUM_STRUCT() { szName = "placeholder for index=0" },
			new SVG_ENUM_STRUCT() { szName = "UNKNOWN_SHAPE" },
			new SVG_ENUM_STRUCT() { szName = "stylesheet" },
			new SVG_ENUM_STRUCT() { szName = "point" },
			new SVG_ENUM_STRUCT() { szName = "g" },
			new SVG_ENUM_STRUCT() { szName = "line" },
			new SVG_ENUM_STRUCT() { szName = "rect" },
			new SVG_ENUM_STRUCT() { szName = "circle" },
			new SVG_ENUM_STRUCT() { szName = "ellipse" },
			new SVG_ENUM_STRUCT() { szName = "polyline" },
			new SVG_ENUM_STRUCT() { szName = "polygon" },
			new SVG_ENUM_STRUCT() { szName = "path" },
			new SVG_ENUM_STRUCT() { szName = "path_line" },
			new SVG_ENUM_STRUCT() { szName = "path_curve" },
			new SVG_ENUM_STRUCT() { szName = "path_elem" },
			new SVG_ENUM_STRUCT() { szName = "text" },
			new SVG_ENUM_STRUCT() { szName = "text" },
			new SVG_ENUM_STRUCT() { szName = "defs" },
			new SVG_ENUM_STRUCT() { szName = "g" },
			new SVG_ENUM_STRUCT() { szName = "use" },
			new SVG_ENUM_STRUCT() { szName = "g" },
			new SVG_ENUM_STRUCT() { szName = "style" },
			new SVG_ENUM_STRUCT() { szName = "header" },
			new SVG_ENUM_STRUCT() { szName = "image" },
		};

		/// <summary>
		/// Holds path command letters in upper case only: 1 is UNKNOWN_OP, and 2 to 9 are M, L, A,
		/// Q, T, C, S and Z.
		/// </summary>
		public static SVG_ENUM_STRUCT[] PATH_OP = new[]
		{
			new SVG_ENUM_STRUCT() { szName = "placeholder for index=0" },
			new SVG_ENUM_STRUCT() { szName = "UNKNOWN_OP" },
			new SVG_ENUM_STRUCT() { szName = "M" },
			new SVG_ENUM_STRUCT() { szName = "L" },
			new SVG_ENUM_STRUCT() { szName = "A" },
			new SVG_ENUM_STRUCT() { szName = "Q" },
			new SVG_ENUM_STRUCT() { szName = "T" },
			new SVG_ENUM_STRUCT() { szName = "C" },
			new SVG_ENUM_STRUCT() { szName = "S" },
			new SVG_ENUM_STRUCT() { szName = "Z" },
		};
	}
}
