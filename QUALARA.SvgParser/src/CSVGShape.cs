/*
 * Base type for parsed SVG shapes. Each shape holds a type, a parent type, an id, a class and a
 * solid flag, and owns a style, a transform and an event sheet tied to a shared graphics context.
 * Shapes round-trip through a binary format, where the write and read methods must keep the same
 * field order. SVG text comes from Generate_SVG_Source, which calls the virtual
 * Format_SVG_Attributes; the base version emits the name, id and class, resolves the class to a
 * style-sheet entry, then appends style, transform and event attributes in that order. Methods
 * report status as integers: NO_ERROR or a code from the nested Errors class.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

namespace QUALARA.SvgParser	
{
    /// <summary>
    /// Subclasses must supply Get_All_Classes and may override the virtual read, write, default,
    /// formatting, scaling and path-conversion methods; the base constructors give every instance
    /// its own style, transform and event sheet bound to the same graphics object.
    /// </summary>
    public abstract class CSVGShape
    //-----------------------------------------------------------------------------
    {
		/// <summary>
		/// A collection of constants and static methods used for error code retrieval and error handling.
        /// </summary>
        internal static class Errors
        {
            /// <summary>
            /// CSVGShape Error Codes Start Here
            /// </summary>
            public static int CSVGSRMPF_OBJECT_NULL_0 { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base; } }
            /// <summary>
            /// Each code is CSVGShape_Error_Base plus a fixed offset from 0 to 24, so codes from
            /// this class stay within one contiguous block above that base.
            /// </summary>
            public static int CSVGSSRA_ROT_ANGLE_CANNOT_BE_SET { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 1; } }
            public static int CSVGSSSF_INCORRECT_SCALE_FACTOR { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 2; } }
            public static int CSVGSPSVGS_OBJECT_NULL { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 3; } }
            public static int CSVGSPSVGS_BUFFER_OVERFLOW { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 4; } }
            public static int CSVGSUSSA_OBJECT_NULL { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 5; } }
            public static int CSVGSC_OBJECT_NULL { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 6; } }
            public static int CSVGSC_INCORRECT_TYPE { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 7; } }
            public static int CSVGSRMPF_FILE_READ_ERROR { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 8; } }
            public static int CSVGSFSVGA_BUFFER_OVERFLOW { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 9; } }
            public static int CSVGSFSVGA_BUFFER_OVERFLOW_2 { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 10; } }
            public static int CSVGSFSVGA_BUFFER_OVERFLOW_3 { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 11; } }
            public static int CSVGSFSVGA_OBJECT_NULL { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 12; } }
            public static int CSVGSFSVGA_INVALID_CLASS_NAME { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 13; } }
            public static int CSVGSFSVGA_OBJECT_NULL2 { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 14; } }
            public static int CSVGSFSVGA_BUFFER_OVERFLOW_4 { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 15; } }
            public static int CSVGSCE_INCORRECT_INPUT { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 16; } }
            public static int CSVGSCE_OBJECT_NULL { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 17; } }
            public static int CSVGS_CSTP_BUFFER_OVERFLOW { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 18; } }
            public static int CSVGS_CSTP_INVALID_SHAPE_TYPE { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 19; } }
            public static int CSVGS_CSTP_INVALID_RADIUS { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 20; } }
            public static int CSVGS_CSTP_BUFFER_OVERFLOW2 { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 21; } }
            public static int CSVGS_CSTP_INVALID_WIDTH_OR_HEIGHT { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 22; } }
            public static int CSVGS_CSTP_BUFFER_OVERFLOW3 { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 23; } }
            public static int CSVGS_CSTP_INVALID_COORDINATES { get { return QUALARA.SvgParser.Constants.CSVGShape_Error_Base + 24; } }
            /// <summary>
            /// CSVGShape Error Codes End Here
            /// </summary>
        }

        /// <summary>
        /// An abstract method that retrieves all unique classes used by the shape and its parent return class.
        /// <returns>List<string> - unique list of classes</returns>
        /// </summary>
        public abstract List<string> Get_All_Classes();

        /// <summary>
        /// Shared context consulted during formatting for the edit mode, the application mode and
        /// the style sheet that resolves class names.
        /// </summary>
        protected readonly CSVGGraphics m_graphics;
		protected Int32 m_obj_version; //instance version

		/// <summary>
		/// A parent type of SYMBOL switches style output to the symbol attribute formatter for most
		/// drawable types.
		/// </summary>
		internal SVGShape m_parent_type;
		internal SVGShape m_type;

		protected String m_id;
		protected String m_class;

		internal CSVGStyle m_style;

		internal CSVGTransform m_transform;
		protected Boolean m_solid; // only applies for shape ELLIPSE or RECT

		internal CSVGEventSheet m_event_sheet; // actual SVG_EVENT array

		internal CSVGShape(CSVGGraphics graphics)
		//--------------------
		{
			m_graphics = graphics;
			// A fresh instance starts at version -1.
			m_obj_version = -1;
			m_parent_type = SVGShape.UNKNOWN_SHAPE;
			m_type = SVGShape.UNKNOWN_SHAPE;
			m_id = string.Empty;
			m_class = string.Empty;
			m_style = new CSVGStyle(graphics);
			m_transform = new CSVGTransform();
			m_solid = false;
			m_event_sheet = new CSVGEventSheet(graphics);
		}
		internal CSVGShape(CSVGGraphics graphics, SVGShape the_type)
		//--------------------
		{
			m_graphics = graphics;
			m_obj_version = -1;
			m_parent_type = SVGShape.UNKNOWN_SHAPE;
			m_type = the_type;
			m_id = string.Empty;
			m_class = string.Empty;
			m_style = new CSVGStyle(graphics);
			m_transform = new CSVGTransform();
			m_solid = false;
			m_event_sheet = new CSVGEventSheet(graphics);
		}
		internal CSVGShape(CSVGGraphics graphics, SVGShape the_parent_type, SVGShape the_type, string the_id, string the_class)
		//--------------------
		{
			m_graphics = graphics;
			m_obj_version = -1;
			m_parent_type = the_parent_type;
			m_type = the_type;
			m_id = the_id;
			m_class = the_class;
			m_style = new CSVGStyle(graphics);
			m_transform = new CSVGTransform();
			m_solid = false;
			m_event_sheet = new CSVGEventSheet(graphics);
		}
		/// <summary>
		/// Reads fields in exactly the order Write_MultiPlatform_File writes them: type, parent
		/// type, id, class, solid flag as an int, style, transform, event sheet. Only the event
		/// sheet's status is returned, and the translate argument is not read here.
		/// </summary>
		internal virtual int Read_MultiPlatform_File(BinaryReader infile, int schema_version, bool translate)
		//--------------------
		{
			if (infile == null)
				return SvgParser.CSVGShape.Errors.CSVGSRMPF_OBJECT_NULL_0;

			m_type = (SVGShape)(infile.ReadInt32());
			m_parent_type = (SVGShape)(infile.ReadInt32());
			infile.ReadQualaraString(ref m_id);
			infile.ReadQualaraString(ref m_class);
			// read flag for solid ellipse and rect shapes
			m_solid = (infile.ReadInt32() == 1) ? true : false;

			_ = m_style.Read_MultiPlatform_File(infile, schema_version);
			_ = m_transform.Read_MultiPlatform_File(infile, schema_version);

			return m_event_sheet.Read_MultiPlatform_File(infile, schema_version);
		}
		/// <summary>
		/// The layout written here must stay in step with Read_MultiPlatform_File, since the reader
		/// consumes the same fields by position with no tags. Reordering either side shifts every
		/// later field in the stream.
		/// </summary>
		internal virtual void Write_MultiPlatform_File(BinaryWriter outfile, int schema_version)
		//--------------------
		{
			outfile.Write((int)m_type);
			outfile.Write((int)m_parent_type);
			outfile.WriteQualaraString(m_id);
			outfile.WriteQualaraString(m_class);
			// write flag for solid ellipse and rect shapes
			outfile.Write((m_solid == true ) ? 1 : 0);

			var output_position = outfile.BaseStream.Position;
			m_style.Write_MultiPlatform_File(outfile);
			output_position = outfile.BaseStream.Position;
			m_transform.Write_MultiPlatform_File(outfile);
			output_position = outfile.BaseStream.Position;
			m_event_sheet.Write_MultiPlatform_File(outfile);
			output_position = outfile.BaseStream.Position;
		}
		/// <summary>
		/// Resets the solid flag and class, then the style, transform and event sheet in turn,
		/// stopping at the first component that returns an error. Id, type and parent type keep
		/// their values.
		/// </summary>
		internal virtual int Init_Default_Values()
		//--------------------
		{
			m_solid = false;
			m_class = string.Empty;

			int result = m_style.Init_Default_Values();

			// init the transform matrix
			if (result == QUALARA.SvgParser.Constants.NO_ERROR)
			{
				result = m_transform.Init_Default_Values();
			}
			else
				return result;

			if (result != QUALARA.SvgParser.Constants.NO_ERROR)
				return result;

			result = m_event_sheet.Init_Default_Values();
			return result;
		}
		/// <summary>
		/// Formats into a local string first and appends to buf only on success, so buf is left
		/// unchanged when formatting fails. The virtual call lets a subclass's
		/// Format_SVG_Attributes override take effect.
		/// </summary>
		internal virtual int Generate_SVG_Source(StringBuilder buf, bool omit_name = false, bool omit_id = false, bool omit_class = false, CSVGStyle parent_style = null)
		//--------------------
		{
			string temp = String.Empty;

			if (buf == null)
				return SvgParser.CSVGShape.Errors.CSVGSPSVGS_OBJECT_NULL;

			var result = Format_SVG_Attributes(ref temp, omit_name, omit_id, omit_class, parent_style);
			if (result != QUALARA.SvgParser.Constants.NO_ERROR)
				return result;

			buf.Append(temp);
			return QUALARA.SvgParser.Constants.NO_ERROR;
		}
		/// <summary>
		/// Returns the first event in the sheet matching the requested type. ON_CLICK and
		/// ON_MOUSE_DOWN match each other. With no match, the result is NO_ERROR with found and
		/// update false. A null entry met before a match stops the scan with CSVGSCE_OBJECT_NULL.
		/// </summary>
		public virtual int Check_Event(SVGEvent the_type, out bool found, out bool update, out SVG_EVENT the_event) //SVGEvent**
		//--------------------
		{
			the_event = null;
			found = false;
			update = false;

			// NO_EVENT and a missing event array are rejected before any scan.
			if (the_type == SVGEvent.NO_EVENT || m_event_sheet.Get_Event_Array() == null)
				return SvgParser.CSVGShape.Errors.CSVGSCE_INCORRECT_INPUT;

			foreach (var event1 in m_event_sheet.Get_Event_Array())
			{
				the_event = event1;
				if (the_event == null)
					return SvgParser.CSVGShape.Errors.CSVGSCE_OBJECT_NULL;

				// if point or image has click event, treat it as mouse down event
				if (the_type == the_event.m_type ||
					(the_type == SVGEvent.ON_MOUSE_DOWN && the_event.m_type == SVGEvent.ON_CLICK) ||
					(the_type == SVGEvent.ON_CLICK && the_event.m_type == SVGEvent.ON_MOUSE_DOWN))
				{
					// A matched ON_MOUSE_DOWN entry is rewritten in place to ON_CLICK, so the
					// stored sheet changes and later output reports a click event.
					if (the_event.m_type == SVGEvent.ON_MOUSE_DOWN)
					{
						the_event.m_type = SVGEvent.ON_CLICK;
					}
					// app will update shape if event is found
					update = true;
					found = true;
					return QUALARA.SvgParser.Constants.NO_ERROR;
				}
			}
			return QUALARA.SvgParser.Constants.NO_ERROR;
		}
		public String Get_Id()
		//--------------------
		{
			return m_id;
		}
		public void Set_Id(String id)
		//--------------------
		{
			m_id = id;
		}
		internal SVGShape Get_Parent_Type()
		//--------------------
		{
			return m_parent_type;
		}
		public void Set_Parent_Type(SVGShape new_type)
		//--------------------
		{
			m_parent_type = new_type;
		}
		public SVGShape Get_Type()
		//--------------------
		{
			return m_type;
		}
		internal String Get_Shape_Type()
		//--------------------
		{
			// Indexes the global shape table by the enum's integer value; a value outside the
			// table's range throws.
			return GlobalDeclarations.SVG_SHAPE[(int)m_type].szName;
		}
		internal String Get_Shape_Type(SVGShape shape_type)
		//--------------------
		{
			return GlobalDeclarations.SVG_SHAPE[(int)shape_type].szName;
		}
		/// <summary>
		/// Assigns the new type only if it is in the listed set; any other value leaves m_type
		/// unchanged, yet NO_ERROR is still returned.
		/// </summary>
		internal virtual int Set_Type(SVGShape new_type)
		//--------------------
		{
			if (new_type == SVGShape.UNKNOWN_SHAPE || new_type == SVGShape.STYLESHEET ||
				new_type == SVGShape.POINT || new_type == SVGShape.SVG_GROUP || new_type == SVGShape.LINE || new_type == SVGShape.RECT ||
				new_type == SVGShape.CIRCLE || new_type == SVGShape.ELLIPSE || new_type == SVGShape.POLYLINE || new_type == SVGShape.POLYGON ||
				new_type == SVGShape.PATH || new_type == SVGShape.PATH_LINE || new_type == SVGShape.PATH_CURVE || new_type == SVGShape.PATH_ELEMENT ||
				new_type == SVGShape.TEXT || new_type == SVGShape.ATT_TEXT || new_type == SVGShape.DEFINITION || new_type == SVGShape.SYMBOL ||
				new_type == SVGShape.REFERENCE || new_type == SVGShape.MAIN_GROUP || new_type == SVGShape.STYLE || new_type == SVGShape.HEADER || new_type == SVGShape.IMAGE_REF)
			{
				m_type = new_type;
			}
			return QUALARA.SvgParser.Constants.NO_ERROR;
		}
		public String Get_Class()
		//--------------------
		{
			return m_class;
		}
		public void Set_Class(String the_class)
		//--------------------
		{
			m_class = the_class;
		}
		internal Boolean Is_Solid()
		//--------------------
		{
			return m_solid;
		}
		internal void Set_Solid(Boolean val)
		//--------------------
		{
			m_solid = val;
		}
		public CSVGStyle Get_Style() //CSVGStyle*
		//--------------------
		{
			return m_style;
		}
		public CSVGTransform Get_Transform() //CSVGTransform*
		//--------------------
		{
			return m_transform;
		}
		public CSVGEventSheet Get_SVG_Events() //CSVGEventSheet*
		//--------------------
		{
			return m_event_sheet;
		}
		internal virtual int Get_Translate(out double trans_x, out double trans_y)
		//--------------------
		{
			trans_x = m_transform.Get_Translation().m_x;
			trans_y = m_transform.Get_Translation().m_y;
			return QUALARA.SvgParser.Constants.NO_ERROR;
		}
		internal virtual int Set_Translate(double trans_x, double trans_y)
		//--------------------
		{
			// A request of (0, 0) leaves any existing translation in place, so this call cannot
			// reset the translation to zero.
			if (trans_x != 0.0 || trans_y != 0.0)
			{
				m_transform.Set_Translation(trans_x, trans_y);
			}
			return QUALARA.SvgParser.Constants.NO_ERROR;
		}
		/// <summary>
		/// Only the case where both factors are zero is rejected; one zero factor is accepted. The
		/// new factors replace the transform's scale, and the larger absolute factor is passed on
		/// to the style.
		/// </summary>
		internal virtual int Set_Scale_Factor(double scale_x, double scale_y)
		//--------------------
		{
			if (scale_x == 0.0 && scale_y == 0.0)
				return SvgParser.CSVGShape.Errors.CSVGSSSF_INCORRECT_SCALE_FACTOR;

			double old_x, old_y, new_x, new_y;

			old_x = m_transform.Get_Scale().m_x;
			old_y = m_transform.Get_Scale().m_y;
			new_x = scale_x;

			// Keeps an existing horizontal mirror: with old x scale -2 and new scale_x 3, new_x
			// becomes -3. A request of exactly 1.0 keeps its sign.
			if (old_x < 0.0 && new_x != 1.0) // if old scale factor neg. and is being scaled, flip sign of new factor
				new_x = -new_x;

			new_y = scale_y;

			if (old_y < 0.0 && new_y != -1.0) // if old scale factor neg. and is being scaled, flip sign of new factor
				new_y = -new_y;

			m_transform.Set_Scale(new_x, new_y);

			double half_larger;

			// For new factors -3 and 2, the style receives 3.
			if (Math.Abs(new_x) > Math.Abs(new_y))
				half_larger = Math.Abs(new_x);
			else
				half_larger = Math.Abs(new_y);

			return m_style.Set_Scale_Factor(half_larger);
		}

		/// <summary>
		/// Appends attributes to format_str and never clears it, so on an error return it may
		/// already hold the name, id or class text. Point and path-part types return at once with
		/// nothing added, and they also skip the class lookup below.
		/// </summary>
		internal int Format_SVG_Attributes_From_Shape(ref string format_str, bool omit_name = false, bool omit_id = false, bool omit_class = false, CSVGStyle parent_style = null)
		//----------------------------
		{
			int result = QUALARA.SvgParser.Constants.NO_ERROR; 

			if (m_type == SVGShape.POINT || m_type == SVGShape.PATH_LINE || m_type == SVGShape.PATH_CURVE || m_type == SVGShape.PATH_ELEMENT)
			{
				return QUALARA.SvgParser.Constants.NO_ERROR;
			}
			else
			{
				if (Get_Shape_Type().Length != 0 && !omit_name)
				{
					// These basic shapes are named with the PATH entry of the shape table rather
					// than their own.
					if (m_type == SVGShape.ELLIPSE || m_type == SVGShape.CIRCLE || m_type == SVGShape.POLYLINE ||
						m_type == SVGShape.POLYGON || m_type == SVGShape.RECT || m_type == SVGShape.LINE)
					{
						format_str += string.Format(CultureInfo.InvariantCulture, QUALARA.SvgParser.Constants.IDS_SVG_SHAPE, Get_Shape_Type(SVGShape.PATH));
					}
					else
					{
						format_str += string.Format(CultureInfo.InvariantCulture, QUALARA.SvgParser.Constants.IDS_SVG_SHAPE, Get_Shape_Type());
					}
				}

				// omit id if not in edit mode and shape is NOT a rect, line, ellipse, path, 
				//																circle, text, polygon, polyline, or group
				// which all have ids
				if (!m_graphics.Get_Edit_Mode())
				{
					// Outside edit mode, types whose enum value lies from 5 to 16, plus IMAGE_REF
					// and REFERENCE, lose their id even if the caller asked for it.
					if ((((int)m_type > 4) && ((int)m_type <= 16)) || (m_type == SVGShape.IMAGE_REF || m_type == SVGShape.REFERENCE))
						omit_id = true;
				}

				if (m_id.Length != 0 && !omit_id)
				{
					format_str += string.Format(CultureInfo.InvariantCulture, QUALARA.SvgParser.Constants.IDS_SVG_SHAPE_ID, m_id);
				}

				if (m_class.Length != 0 && !omit_class)
				{
					var my_class_str = string.Format(CultureInfo.InvariantCulture, QUALARA.SvgParser.Constants.IDS_SVG_SHAPE_CLASS, m_class);

					// When the class equals the parent style's name, compared ignoring case, the
					// class attribute is dropped because the parent style already supplies it.
					if (parent_style != null)
					{
						// only add class if not using parent style
						if (!m_class.Equals(parent_style.Get_Name(), StringComparison.InvariantCultureIgnoreCase))
							format_str += my_class_str;
					}
					else
						format_str += my_class_str;
				}
			}

			// The lookup happens even when omit_class is set. An unknown class fails with
			// CSVGSFSVGA_INVALID_CLASS_NAME. A found entry replaces the caller's parent_style, so
			// the style output below is relative to the class's own style.
			if (m_class.Length != 0)
			{
				var class_map = m_graphics.Get_Style_Sheet().Get_Style_Map();

				if (class_map == null)
					return SvgParser.CSVGShape.Errors.CSVGSFSVGA_OBJECT_NULL;

				if (!class_map.TryGetValue(m_class, out var result1))
					return SvgParser.CSVGShape.Errors.CSVGSFSVGA_INVALID_CLASS_NAME;

				parent_style = result1; // should never be null
			}

			result = QUALARA.SvgParser.Constants.NO_ERROR;

			switch (m_type)
			{
				case SVGShape.SVG_GROUP:
				case SVGShape.LINE:
				case SVGShape.RECT:
				case SVGShape.CIRCLE:
				case SVGShape.ELLIPSE:
				case SVGShape.POLYLINE:
				case SVGShape.POLYGON:
				case SVGShape.PATH:
				case SVGShape.TEXT:
				case SVGShape.ATT_TEXT:
				case SVGShape.REFERENCE:
				case SVGShape.IMAGE_REF:
					// Children of a symbol use the symbol formatter, which also receives this
					// shape.
					if (m_parent_type == SVGShape.SYMBOL)
					{
						result = m_style.Format_SVG_Symbol_Attributes(ref format_str, parent_style, this);
					}
					else
					{
						result = m_style.Format_SVG_Attributes(ref format_str, parent_style);
					}
					break;
				case SVGShape.SYMBOL:
					result = m_style.Format_SVG_Symbol_Attributes(ref format_str, parent_style, this);
					break;
				case SVGShape.STYLESHEET:
				case SVGShape.POINT:
				default:
					break;
			}

			if (result != QUALARA.SvgParser.Constants.NO_ERROR)
				return result;

			// add transform matrix if non-identity
			if (m_type != SVGShape.REFERENCE)
			{
				result = m_transform.Format_SVG_Attributes(ref format_str);
			}

			if (result != QUALARA.SvgParser.Constants.NO_ERROR)
				return result;

			// add events if present
			if (m_event_sheet.Get_Event_Array().Count > 0)
			{
				result = m_event_sheet.Format_SVG_Attributes(m_graphics, ref format_str, Get_Id());
			}
			else if (m_type == SVGShape.SYMBOL)
			{
				// Add events necessary for app.
				//		Note that this does not supplement rectangle attributes that wouldn't be applicable for app.
				if (m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_SVG_APP || m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_SVG_APP_BASIC ||
					m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_SVG_APP_RSA || m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_SVG_APP_AS)
				{
					// Click event needed to fire.
					format_str = format_str + string.Format(CultureInfo.InvariantCulture, "{0}=\"#\"", GlobalDeclarations.SVG_EVENT_TYPE[(int)SVGEvent.ON_CLICK].szName);
				}
			}
			// NO_ERROR is returned at this point whatever the event formatting returned.
			return QUALARA.SvgParser.Constants.NO_ERROR;
		}
		internal virtual int Format_SVG_Attributes(ref string format_str, bool omit_name = false, bool omit_id = false, bool omit_class = false, CSVGStyle parent_style = null)
		//--------------------
		{
			return Format_SVG_Attributes_From_Shape(ref format_str, omit_name, omit_id, omit_class, parent_style);
		}

		/// <summary>
		/// Adds a path equivalent of a circle, ellipse, rectangle or line to path_str. The meaning
		/// of the four numbers depends on the type: centre and radii, corner and size, or two
		/// endpoints. Other types fail with CSVGS_CSTP_INVALID_SHAPE_TYPE and leave path_str
		/// unchanged.
		/// </summary>
		protected virtual int Convert_Shape_To_Path(double cx, double cy, double dx, double dy, ref string path_str)
		//--------------------
		{
			switch (m_type)
			{
				case SVGShape.CIRCLE:
				case SVGShape.ELLIPSE:
					// Both radii must be positive. For centre (10, 5) and radii (4, 2), the path
					// starts at the left extreme (6, 5), and the two arcs step by +8 and then -8
					// horizontally to return to the start.
					if (dx <= 0.0 || dy <= 0.0)
					{
						return SvgParser.CSVGShape.Errors.CSVGS_CSTP_INVALID_RADIUS;
					}
					path_str += string.Format(CultureInfo.InvariantCulture, QUALARA.SvgParser.Constants.IDS_SVG_CONVERTED_ELLIPSE_OR_CIRCLE_PATH,
																				cx - dx,
																				cy,
																				dx,
																				dy,
																				(2 * dx),
																				dx,
																				dy,
																				-2 * dx);
																				break;
				case SVGShape.RECT:
					// Width and height must be positive. Corner (1, 2) with size (3, 4) gives the
					// corners (1, 2), (4, 2), (4, 6) and (1, 6) in that order.
					if (dx <= 0.0 || dy <= 0.0)
					{
						return SvgParser.CSVGShape.Errors.CSVGS_CSTP_INVALID_WIDTH_OR_HEIGHT;
					}
					path_str += string.Format(CultureInfo.InvariantCulture, QUALARA.SvgParser.Constants.IDS_SVG_CONVERTED_RECT_PATH,
																				cx,
																				cy,
																				cx + dx,
																				cy,
																				cx + dx,
																				cy + dy,
																				cx,
																				cy + dy);
																				break;
				case SVGShape.LINE:
					// Here the four values are two endpoints, (cx, cy) and (dx, dy). A line whose
					// ends coincide is rejected.
					if ((cx == dx) && (cy == dy))
					{
						return SvgParser.CSVGShape.Errors.CSVGS_CSTP_INVALID_COORDINATES;
					}
					path_str += string.Format(CultureInfo.InvariantCulture, QUALARA.SvgParser.Constants.IDS_SVG_CONVERTED_LINE_PATH,
																				cx,
																				cy,
																				dx,
																				dy);
					break;
				default:
					return SvgParser.CSVGShape.Errors.CSVGS_CSTP_INVALID_SHAPE_TYPE;
			}
			return QUALARA.SvgParser.Constants.NO_ERROR;
		}
    } // end of class
} // end of namespace
