/*
 * Keeps the ordered list of events attached to an SVG object, saves and loads that list in a
 * binary form, and turns it into event attribute text for SVG output. The binary form is an Int32
 * count followed by one record per event. Write_MultiPlatform_File writes the records in list
 * order, and Read_MultiPlatform_File reads them back in the same order after clearing the list.
 * Format_SVG_Attributes walks the same list. It asks the graphics object for its mode, locale,
 * print and inline settings to choose which events to emit and which event and handler names to
 * use. Failures that these methods detect are returned as integer codes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace QUALARA.SvgParser
{
	public class CSVGEventSheet
	{
		/// <summary>
		/// Events in write and format order. Get_Event_Array hands out this same instance, so
		/// changes made by callers show up here.
		/// </summary>
		protected internal List<SVG_EVENT> m_event_array;
		/// <summary>
		/// Graphics given at construction. Only its edit mode is read, in Format_SVG_Attributes,
		/// separately from the graphics passed to that method.
		/// </summary>
		protected internal readonly CSVGGraphics m_graphics;

		internal CSVGEventSheet(CSVGGraphics graphics)
		{
			m_event_array = new List<SVG_EVENT>();
			m_graphics = graphics;
		}

		/// <summary>
		/// Resets to an empty event list. The result is always NO_ERROR because Init_Event_Array
		/// only clears the list.
		/// </summary>
		internal int Init_Default_Values()
		{
			return Init_Event_Array();
		}
		
		internal int Read_MultiPlatform_File(BinaryReader infile,int schema_version)
		{
			if (infile == null)
			{
				return Errors.CSVGESRMPF_OBJECT_NULL;
			}

			// The count is read before the list is cleared. A count of zero or less leaves the
			// list empty.
			int count = infile.ReadInt32();

			int error = Init_Event_Array();

			if (error != Constants.NO_ERROR)
			{
				return error;
			}
			
			for (int i = 0; i < count; i++)
			{
				// Each event is appended before it reads itself, so index i names the new entry.
				// On a failed read the error is returned, and the entries added so far, including
				// the failing one, stay in the list.
				m_event_array.Add(new SVG_EVENT());

				error = m_event_array[i].Read_MultiPlatform_File(infile,schema_version);
				if (error != Constants.NO_ERROR)
				{
					return error;
				}
			}

			return Constants.NO_ERROR;
		}

		public void Write_MultiPlatform_File(BinaryWriter outfile)
		{
			// The count goes first so the reader knows how many records follow.
			outfile.Write(m_event_array.Count);

			for (int i = 0; i < m_event_array.Count; i++)
			{
				m_event_array[i].Write_MultiPlatform_File(outfile);
			}
		}

		internal int Init_Event_Array()
		{
			m_event_array.Clear();

			return Constants.NO_ERROR;
		}
	
		/// <summary>
		/// Appends one attribute string per event to format_str. Nothing is written in print mode
		/// or in QUALARA_EC mode, and in the three lite modes only events whose parameters contain
		/// the legend group id are written. A null entry stops the loop and returns an error,
		/// keeping whatever was appended before it.
		/// </summary>
		internal int Format_SVG_Attributes(CSVGGraphics graphics,ref string format_str,string the_id = null)
		{
			string shape_event_ref_str;
			string shape_event_func_str;
			string svg_prefix = Constants.IDS_SVG_OBJECT_PREFIX;

			int error = Constants.NO_ERROR;
			
			int index = -1;
			while ((++index < m_event_array.Count) && (error == Constants.NO_ERROR))
			{
				SVG_EVENT p_event = m_event_array[index];

				if (p_event == null)
				{
					return Errors.CSVGEFSVGA_OBJECT_NULL2;
				}

				if ((graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_LITE && graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_ADV_LITE && graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_APP_LT) || p_event.m_parameters.IndexOf(Constants.IDS_SVG_ID_GRP_LEGEND) != -1)
				{
					if (!graphics.Get_Print_Mode() && graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_EC)
					{
						// For ids containing "-closebutton", mouse-down and click are both emitted
						// under the mouse-up event name, and other types keep their own name.
						// Example: the_id "x-closebutton" with ON_CLICK yields the ON_MOUSE_UP
						// name.
						if (the_id != null && the_id.IndexOf("-closebutton") != -1)
						{
							if (p_event.m_type == SVGEvent.ON_MOUSE_DOWN || p_event.m_type == SVGEvent.ON_CLICK)
							{
								shape_event_ref_str = GlobalDeclarations.SVG_EVENT_TYPE[(int) SVGEvent.ON_MOUSE_UP].szName;
							}
							else
							{
								shape_event_ref_str = GlobalDeclarations.SVG_EVENT_TYPE[(int) p_event.m_type].szName;
							}
						}
						else
						{
							// Applies the same remapping to ids containing "-btn", but only in the
							// Hebrew and Arabic locales. In other locales such ids fall through to
							// the default branch below.
							if ((graphics.Get_QUALARA_Locale() == QUALARALocale.LOC_HEB || graphics.Get_QUALARA_Locale() == QUALARALocale.LOC_ARA)
							    && the_id != null && the_id.IndexOf("-btn") != -1)
							{
								if (p_event.m_type == SVGEvent.ON_MOUSE_DOWN || p_event.m_type == SVGEvent.ON_CLICK)
								{
									shape_event_ref_str = GlobalDeclarations.SVG_EVENT_TYPE[(int) SVGEvent.ON_MOUSE_UP].szName;
								}
								else
								{
									shape_event_ref_str = GlobalDeclarations.SVG_EVENT_TYPE[(int) p_event.m_type].szName;
								}
							}
							else
							{
								// Everywhere else a click stays a click.
								if (p_event.m_type == SVGEvent.ON_CLICK)
								{
									shape_event_ref_str = GlobalDeclarations.SVG_EVENT_TYPE[(int) SVGEvent.ON_CLICK].szName;
								}
								else
								{
									shape_event_ref_str = GlobalDeclarations.SVG_EVENT_TYPE[(int) p_event.m_type].szName;
								}
							}
						}

						// The handler name gets the SVG object prefix only for a non-inline,
						// incomplete SVG in one of the four ADV modes. Example: QUALARA_ADV_FULL
						// with both flags false yields the prefix plus the function name, while
						// the same mode with inline SVG yields the bare name.
						if (!graphics.Get_Inline_SVG() && !graphics.Is_Complete_SVG() && 
						    (graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_LITE ||
						     graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_BASIC ||
						     graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_FULL ||
						     graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_RSA))
						{
							shape_event_func_str = svg_prefix + GlobalDeclarations.SVG_EVENT_FUNC[(int) p_event.m_func].szName;
						}
						else
						{
							shape_event_func_str = GlobalDeclarations.SVG_EVENT_FUNC[(int) p_event.m_func].szName;
						}

						// Events of type NO_EVENT, or whose event table name is empty, produce no
						// text.
						if (shape_event_ref_str.Length > 0
						    && p_event.m_type != SVGEvent.NO_EVENT)
						{
							// Edit mode is read from the graphics given to the constructor, not
							// the graphics argument. Its format takes the first comma-separated
							// parameter; parameters that are empty or only commas give an empty
							// first parameter.
							if (m_graphics.Get_Edit_Mode())
							{
								// The event name fills two slots in this format. For parameters
								// ",,x" the first parameter is "x", because empty entries are
								// dropped, and the full parameter string is still passed last.
								format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_SHAPE_EVENTS_WITH_NOTIFY,
									shape_event_ref_str,
									shape_event_ref_str,
									p_event.m_parameters.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? string.Empty,
									shape_event_func_str,
									p_event.m_parameters);
							}
							else
							{
								format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_SHAPE_EVENTS,
									shape_event_ref_str,
									shape_event_func_str,
									p_event.m_parameters);
							}
						} 
					}
				} 
			}

			// Reaching here means no null entry was met. Events skipped by mode, print state or
			// type add nothing and are not errors.
			return Constants.NO_ERROR;
		}

		/// <summary>
		/// Returns the live list, not a copy.
		/// </summary>
		public List<SVG_EVENT> Get_Event_Array() { return m_event_array;}
		/// <summary>
		/// Each code is the class error base plus a fixed offset from 0 to 29, so no two codes here
		/// are equal.
		/// </summary>
		internal static class Errors 
		{
			public static int CSVGESETD_INPUT_PARMS_INCORRECT
			{
				get { return Constants.CSVGEventSheet_Error_Base; }
			}

			public static int CSVGESETD_OBJECT_NULL
			{
				get { return Constants.CSVGEventSheet_Error_Base + 1; }
			}
			public static int CSVGEUPP_OBJECT_NULL
			{
				get { return Constants.CSVGEventSheet_Error_Base + 2; }
			}

			public static int CSVGEUPP_OBJECT_NULL2
			{
				get { return Constants.CSVGEventSheet_Error_Base + 3; }
			}

			public static int CSVGECPP_MEMORY_EXCEPTION
			{
				get { return Constants.CSVGEventSheet_Error_Base + 4; }
			}

			public static int CSVGEAEA_MEMORY_EXCEPTION
			{
				get { return Constants.CSVGEventSheet_Error_Base + 5; }
			}

			public static int CSVGECSVGE_OBJECT_NULL
			{
				get { return Constants.CSVGEventSheet_Error_Base + 6; }
			}

			public static int CSVGECSVGE_MEMORY_EXCEPTION
			{
				get { return Constants.CSVGEventSheet_Error_Base + 7; }
			}

			public static int CSVGEEQUAL_OBJECT_NULL
			{
				get { return Constants.CSVGEventSheet_Error_Base + 8; }
			}

			public static int CSVGEASSIGN_OBJECT_NULL
			{
				get { return Constants.CSVGEventSheet_Error_Base + 9; }
			}

			public static int CSVGEASSIGN_MEMORY_EXCEPTION
			{
				get { return Constants.CSVGEventSheet_Error_Base + 10; }
			}

			public static int CSVGES_OBJECT_NULL
			{
				get { return Constants.CSVGEventSheet_Error_Base + 11; }
			}

			public static int CSVGESIFD_INPUT_PARMS_INCORRECT
			{
				get { return Constants.CSVGEventSheet_Error_Base + 12; }
			}

			public static int CSVGESETD_INVALID_ID2
			{
				get { return Constants.CSVGEventSheet_Error_Base + 13; }
			}

			public static int CSVGEUPP_MEMORY_EXCEPTION
			{
				get { return Constants.CSVGEventSheet_Error_Base + 14; }
			}

			public static int CSVGESRMPF_FILE_READ_ERROR
			{
				get { return Constants.CSVGEventSheet_Error_Base + 15; }
			}

			public static int CSVGEFSVGA_OBJECT_NULL2
			{
				get { return Constants.CSVGEventSheet_Error_Base + 16; }
			}
			
			public static int CSVGESER_OBJECT_NULL
			{
				get { return Constants.CSVGEventSheet_Error_Base + 17; }
			}

			public static int CSVGESER_OBJECT_NULL2
			{
				get { return Constants.CSVGEventSheet_Error_Base + 18; }
			}

			public static int CSVGES_MEMORY_EXCEPTION
			{
				get { return Constants.CSVGEventSheet_Error_Base + 19; }
			}

			public static int CSVGES_MEMORY_EXCEPTION2
			{
				get { return Constants.CSVGEventSheet_Error_Base + 20; }
			}

			public static int CSVGES_ARCHIVE_EXCEPTION
			{
				get { return Constants.CSVGEventSheet_Error_Base + 21; }
			}

			public static int CSVGEVSETD_OBJECT_NULL
			{
				get { return Constants.CSVGEventSheet_Error_Base + 22; }
			}

			public static int CSVGESIFD_MEMORY_EXCEPTION
			{
				get { return Constants.CSVGEventSheet_Error_Base + 23; }
			}

			public static int CSVGESIFD_MEMORY_EXCEPTION2
			{
				get { return Constants.CSVGEventSheet_Error_Base + 24; }
			}
		
			public static int CSVGSVGESEMPF_FILE_WRITE_ERROR
			{
				get { return Constants.CSVGEventSheet_Error_Base + 25; }
			}

			public static int CSVGSVGESEMPF_OBJECT_NULL
			{
				get { return Constants.CSVGEventSheet_Error_Base + 26; }
			}

			public static int CSVGESRMPF_OBJECT_NULL
			{
				get { return Constants.CSVGEventSheet_Error_Base + 27; }
			}

			public static int CSVGESRMPF_OBJECT_NULL_2
			{
				get { return Constants.CSVGEventSheet_Error_Base + 28; }
			}

			public static int CSVGEFSVGA_BUFFER_OVERFLOW
			{
				get { return Constants.CSVGEventSheet_Error_Base + 29; }
			}
		}
	}
}
