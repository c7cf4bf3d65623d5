using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using QUALARA.SettingsLib;

namespace QUALARA.SvgParser
{
	/// <summary>
	/// Builds the XSL-FO markup for the rescue sheet. The header texts and the cleanup string must
	/// be set through the Set_ methods before Generate_FO_Source is called. The errors are reported
	/// as int codes based on Constants.CSVGAttInfo_Error_Base.
	/// </summary>
	internal class CSVGAttInfo
	{
		protected string m_std_txt_airbag;
		protected string m_std_txt_beltpret;
		protected string m_std_txt_elec;
		protected string m_std_txt_glazing;
		protected string m_std_txt_hvelec;
		protected string m_std_txt_misc;
		protected string m_std_txt_reinf;
		protected string m_std_txt_hydrogen;
		protected string m_std_txt_airco;

		/// <summary>
		/// A format string with {0} for a linked PDF caption. When it is empty or whitespace, no
		/// cleanup is applied.
		/// </summary>
		protected string m_linked_pdf_cleanup_string;

		// Set the standard text for the PDF header of each component
		// The Caller is responsible for maintaining the lifetime of the string returned in tbl_airbag
		public void Set_PDF_Header_Airbag(string std_txt_airbag)
		{
			m_std_txt_airbag = std_txt_airbag;
		}

		// Set the standard text for the PDF header of each component
		// The Caller is responsible for maintaining the lifetime of the string returned in tbl_beltpret
		public void Set_PDF_Header_BeltPret(string std_txt_beltpret)
		{
			m_std_txt_beltpret = std_txt_beltpret;
		}

		// Set the standard text for the PDF header of each component
		// The Caller is responsible for maintaining the lifetime of the string returned in tbl_elec
		public void Set_PDF_Header_Elec(string std_txt_elec)
		{
			m_std_txt_elec = std_txt_elec;
		}

		// Set the standard text for the PDF header of each component
		// The Caller is responsible for maintaining the lifetime of the string returned in tbl_glazing
		public void Set_PDF_Header_Glazing(string std_txt_glazing)
		{
			m_std_txt_glazing = std_txt_glazing;
		}

		// Set the standard text for the PDF header of each component
		// The Caller is responsible for maintaining the lifetime of the string returned in tbl_hvelec
		public void Set_PDF_Header_HVElec(string std_txt_hvelec)
		{
			m_std_txt_hvelec = std_txt_hvelec;
		}

		// Set the standard text for the PDF header of each component
		// The Caller is responsible for maintaining the lifetime of the string returned in tbl_misc
		public void Set_PDF_Header_Misc(string std_txt_misc)
		{
			m_std_txt_misc = std_txt_misc;
		}

		// Set the standard text for the PDF header of each component
		// The Caller is responsible for maintaining the lifetime of the string returned in tbl_reinf
		public void Set_PDF_Header_Reinf(string std_txt_reinf)
		{
			m_std_txt_reinf = std_txt_reinf;
		}

		// Set the standard text for the PDF header of each component
		// The Caller is responsible for maintaining the lifetime of the string returned in tbl_hydrogen
		public void Set_PDF_Header_Hydrogen(string std_txt_hydrogen)
		{
			m_std_txt_hydrogen = std_txt_hydrogen;
		}

		// Set the standard text for the PDF header of each component
		// The Caller is responsible for maintaining the lifetime of the string returned in std_txt_airco
		public void Set_PDF_Header_Airco(string std_txt_airco)
		{
			m_std_txt_airco = std_txt_airco;
		}

		public void Set_PDF_Linked_PDF_Cleanup_String(string linked_pdf_cleanup_string)
		{
			m_linked_pdf_cleanup_string = linked_pdf_cleanup_string;
		}

		// class internal Errors
		//
		// Descr:   List of error codes
		//          Increment the last one for new entries and update Constants.CSVGAttInfo_Error_Base
		public static class Errors
		{
			/// <summary>
			/// The codes are consecutive offsets from the base. A new code takes the next offset,
			/// and the base range in Constants has to leave room for it.
			/// </summary>
			public static int CSVGAI_GFOS_OBJECT_NULL
			{ get { return Constants.CSVGAttInfo_Error_Base; } }

			public static int CSVGAI_AVCTFB_BUFFER_OVERFLOW_1
			{ get { return (Constants.CSVGAttInfo_Error_Base + 1); } }

			public static int CSVGAI_AVCTFB_BUFFER_OVERFLOW_2
			{ get { return (Constants.CSVGAttInfo_Error_Base + 2); } }

			public static int CSVGAI_AVCTFB_BUFFER_OVERFLOW_3
			{ get { return (Constants.CSVGAttInfo_Error_Base + 3); } }

			public static int CSVGAI_AVCTFB_BUFFER_OVERFLOW_4
			{ get { return (Constants.CSVGAttInfo_Error_Base + 4); } }

			public static int CSVGAI_AVCTFB_BUFFER_OVERFLOW_5
			{ get { return (Constants.CSVGAttInfo_Error_Base + 5); } }

			public static int CSVGAI_AVCTFB_BUFFER_OVERFLOW_6
			{ get { return (Constants.CSVGAttInfo_Error_Base + 6); } }

			public static int CSVGAI_AVCTFB_BUFFER_OVERFLOW_7
			{ get { return (Constants.CSVGAttInfo_Error_Base + 7); } }

			public static int CSVGAI_AVCTFB_BUFFER_OVERFLOW_8
			{ get { return (Constants.CSVGAttInfo_Error_Base + 8); } }

			public static int CSVGAI_GFOS_BUFFER_OVERFLOW_1
			{ get { return (Constants.CSVGAttInfo_Error_Base + 9); } }

			public static int CSVGAI_GFOS_BUFFER_OVERFLOW_2
			{ get { return (Constants.CSVGAttInfo_Error_Base + 10); } }

			public static int CSVGAI_GFOS_BUFFER_OVERFLOW_3
			{ get { return (Constants.CSVGAttInfo_Error_Base + 11); } }

			public static int CSVGAI_GFOS_BUFFER_OVERFLOW_4
			{ get { return (Constants.CSVGAttInfo_Error_Base + 12); } }

			public static int CSVGAI_GFOS_BUFFER_OVERFLOW_5
			{ get { return (Constants.CSVGAttInfo_Error_Base + 13); } }

			public static int CSVGAI_GFOS_BUFFER_OVERFLOW_6
			{ get { return (Constants.CSVGAttInfo_Error_Base + 14); } }

			public static int CSVGAI_GFOS_BUFFER_OVERFLOW_7
			{ get { return (Constants.CSVGAttInfo_Error_Base + 15); } }

			public static int CSVGAI_AVCTFOB_OBJECT_NULL
			{ get { return (Constants.CSVGAttInfo_Error_Base + 16); } }

			public static int CSVGAI_AVCTFOB_BUFFER_OVERFLOW_1
			{ get { return (Constants.CSVGAttInfo_Error_Base + 17); } }

			public static int CSVGAI_AVCTFOB_BUFFER_OVERFLOW_2
			{ get { return (Constants.CSVGAttInfo_Error_Base + 18); } }

			public static int CSVGAI_AHITFOB_OBJECT_NULL
			{ get { return (Constants.CSVGAttInfo_Error_Base + 19); } }

			public static int CSVGAI_AHITFOB_BUFFER_OVERFLOW_1
			{ get { return (Constants.CSVGAttInfo_Error_Base + 20); } }

			public static int CSVGAI_AHITFOB_BUFFER_OVERFLOW_2
			{ get { return (Constants.CSVGAttInfo_Error_Base + 21); } }

			public static int CSVGAI_AHITFOB_BUFFER_OVERFLOW_3
			{ get { return (Constants.CSVGAttInfo_Error_Base + 22); } }

			public static int CSVGAI_AHITFOB_BUFFER_OVERFLOW_4
			{ get { return (Constants.CSVGAttInfo_Error_Base + 23); } }

			public static int CSVGAI_AHITFOB_BUFFER_OVERFLOW_5
			{ get { return (Constants.CSVGAttInfo_Error_Base + 24); } }

			public static int CSVGAI_AHITFOB_BUFFER_OVERFLOW_6
			{ get { return (Constants.CSVGAttInfo_Error_Base + 25); } }

			public static int CSVGAI_AHITFOB_BUFFER_OVERFLOW_7
			{ get { return (Constants.CSVGAttInfo_Error_Base + 26); } }
		} // end class Errors
		
		#region FO File and printing functionality
 
 		//----------------------------------------------------------------------------------------
		// Name : Generate_FO_Source (public)
		// Desc : Create an external formatting object file for PDF printing
		//        The FO file that is created contains all necessary XML info to create
		//        a PDF file
		//
		// Parameters: graphics (in) - graphics SVG parser object
		//             buf      (in) - buffer in which the FO data will be stored
		//           svg_file (in) - SVG file that is used (including path info)
		//----------------------------------------------------------------------------------------
		public int Generate_FO_Source(CSVGGraphics graphics, 
			StringBuilder buf,
			String svg_file, 
			string pdf_pwd,
			List<SVG_ATT_PROPERTIES> att_tabel)
		{
			if (buf == null)
			{		// safety belt
				return (Errors.CSVGAI_GFOS_OBJECT_NULL);
			}

			// The title and the password are HTML-encoded because they go into XML attributes.
			// The header leaves fo:root open, and IDS_FO_END_BODY_FLOW closes
			// it.
			buf.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, IDS_FO_XMLHEADER, System.Web.HttpUtility.HtmlEncode(pdf_pwd),
				System.Web.HttpUtility.HtmlEncode(graphics.Get_SVG_Document_Title()));

			// page setup
			buf.Append(IDS_FO_PAGE_SETUP);

			// page sequence references to a page master name: only 1 page layout object is used
			buf.Append(IDS_FO_PAGE_SEQ_MASTER_REF);

			// footer container for the logo and the copyright line (white font on red)
			// and the header (orange font on white container)
			buf.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, IDS_FO_PAGE_HEADER_FOOTER,
				graphics.Get_HeaderFooter_Color(), graphics.Get_PDF_Document_FooterLogo());

			// vehicle container with orange background (same color as bottom) and 
			// title in white bold + subtitle in white normal text
			buf.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, IDS_FO_VEHICLE_HEADER, 
				graphics.Get_HeaderFooter_Color(), 
				System.Web.HttpUtility.HtmlEncode(graphics.Get_SVG_Document_Title()), 
				graphics.Get_PDF_Document_SubTitle());

			// generate SVG vehicle image
			buf.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, IDS_FO_SVG_VEHICLE, svg_file);

			// generate output for Airbag, IGS/Electrohydraulic, Electrical, Belt Pretensioner, Reinforcements and Miscellaneous info
			int func_res = Add_Vehicle_Components_To_FO_Buffer(graphics, buf, att_tabel);
			
			// On an error, buf holds an unfinished document with open tags and must not be
			// rendered.
			if (func_res != Constants.NO_ERROR)
			{
				return(func_res);
			}
	
			// end all tags that have been opened
			buf.Append(IDS_FO_END_BODY_FLOW);

			return (Constants.NO_ERROR);

		} // end Generate_FO_Source

		//----------------------------------------------------------------------------------------
		// Name : Add_Vehicle_Components_To_FO_Buffer (protected)
		// Desc : Create the vehicle component tags -> Airbags, Electro, Elecro Hydraulic,
		//        Miscellaneous and Reinforcements
		// Parameters: graphics (in) - graphics SVG parser object
		//             buf      (in) - buffer in which the FO data will be stored
		// Remarks: the sections will be visible in this order
		//              <intro view elements>
		//           Not in the lite modes:
		//              <de-activation elements>
		//              <fire protection elements>
		//              <water protection elements>
		//              <high voltage electrical elements>
		//              <airbag elements>
		//              <electrical elements>
		//              <beltpret elements>
		//              <reinforcements> 
		//              <miscellaneous items>        
		//              <RSA items> (RSA and TOTAL modes only)
		//				<glazing items>
		//              <hydrogen items>
		//              <airco items>
		//----------------------------------------------------------------------------------------
		protected int Add_Vehicle_Components_To_FO_Buffer(CSVGGraphics graphics,
			StringBuilder buf, List<SVG_ATT_PROPERTIES> att_tabel)
		{
			if (buf == null)
			{		// safety belt
				return (Errors.CSVGAI_AVCTFOB_OBJECT_NULL);
			}

			// With an empty table, neither the start nor the end table tags are written, so the
			// document goes straight from the vehicle drawing to the end of the flow. att_tabel
			// must not be null, because Count is read without a check.
			if (att_tabel.Count <= 0)
			{
				// There are no attribute groups to write, so finish here
				return (Constants.NO_ERROR);
			}

			// generate opening tags for components
			buf.Append(IDS_FO_START_COMP_TABLE);

			// the current index is zero, so initialize this value with -1
			// because the loop raises this value with +1 first

			int x = -1; 
			bool found = false;
			// UNKNOWN marks the groups that are matched by their group name instead of their
			// component type. The first four searches rely on this value, which changes only once
			// the typed sections begin.
			SVGCompType comp_type = SVGCompType.UNKNOWN;
			
			  
			// check if hybrid data needs to be added
			while ((++x < att_tabel.Count) && (found == false))
			{
				// look for a group whose name contains the search key
				if ((att_tabel[x].m_att_type == comp_type) && 
					(att_tabel[x].m_att_groupname.IndexOf(Constants.IDS_SVG_SEARCH_INTROVIEW) != -1))
				{
					found = true;
				}
			}

			if (found == true)
			{
				int func_res = Add_Hybrid_Info_To_FO_Buffer(graphics, buf, att_tabel, Constants.IDS_SVG_SEARCH_INTROVIEW);
							
				if (func_res != Constants.NO_ERROR)
				{
					return(func_res);
				}
			}

			// In the lite modes, only the intro view section follows the vehicle drawing. All
			// other sections, including RSA, are skipped.
			if ((graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_LITE) &&
				(graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_ADV_LITE) &&
				(graphics.Get_QUALARA_Mode() != QUALARAMode.QUALARA_APP_LT))
			{
				// check if deactivation-data needs to be added
				x = -1;
				found = false;

				while ((++x < att_tabel.Count) && (found == false))
				{
					// look for a group whose name contains the search key
					if ((att_tabel[x].m_att_type == comp_type) && 
						(att_tabel[x].m_att_groupname.IndexOf(Constants.IDS_SVG_SEARCH_DEACTIVATE) != -1))
					{
						found = true;
					}
				}

				if (found == true)
				{
					int func_res = Add_Hybrid_Info_To_FO_Buffer(graphics, buf, att_tabel, Constants.IDS_SVG_SEARCH_DEACTIVATE);

					if (func_res != Constants.NO_ERROR)
					{
						return(func_res);
					}
				}

				// check if fire-ptrot-elements needs to be added
				x = -1;
				found = false;

				while ((++x < att_tabel.Count) && (found == false))
				{
					// look for a group whose name contains the search key
					if ((att_tabel[x].m_att_type == comp_type) && 
						(att_tabel[x].m_att_groupname.IndexOf(Constants.IDS_SVG_SEARCH_FIRE) != -1))
					{
						found = true;
					}
				}

				if (found == true)
				{
					int func_res = Add_Hybrid_Info_To_FO_Buffer(graphics, buf, att_tabel, Constants.IDS_SVG_SEARCH_FIRE);

					if (func_res != Constants.NO_ERROR)
					{
						return(func_res);
					}
				}

				// check if water-protection-elements needs to be added
				x = -1;
				found = false;

				while ((++x < att_tabel.Count) && (found == false))
				{
					// look for a group whose name contains the search key
					if ((att_tabel[x].m_att_type == comp_type) && 
						(att_tabel[x].m_att_groupname.IndexOf(Constants.IDS_SVG_SEARCH_WATER) != -1))
					{
						found = true;
					}
				}

				if (found == true)
				{
					int func_res = Add_Hybrid_Info_To_FO_Buffer(graphics, buf, att_tabel, Constants.IDS_SVG_SEARCH_WATER);

					if (func_res != Constants.NO_ERROR)
					{
						return(func_res);
					}
				}

				x = -1;
				found = false;
			
				// check if hybrid-elec data needs to be added
				comp_type = SVGCompType.HVELECTRO;
				while ((++x < att_tabel.Count) && (found == false))
				{
					if (att_tabel[x].m_att_type == comp_type)
					{
						// Presence check only; the section's rows are written in table order by
						// the called method.
						found = true;
					}
				}

				if (found == true)
				{
					string comp_header = Get_Component_FO_Header_By_Type(comp_type);
					string comp_color = Constants.IDS_SVG_COMP_COLOR_HVELEC;
					string comp_color_border = Constants.IDS_SVG_COMP_COLOR_HVELEC_BORDER;

					int func_res = Add_Vehicle_Component_To_FO_Buffer(graphics, buf, att_tabel,
						comp_type, comp_color, comp_color_border, comp_header);
					
					if (func_res != Constants.NO_ERROR)
					{
						return(func_res);
					}
				}

				// check if airbag frame needs to be added
				x = -1;
				found = false;
				comp_type = SVGCompType.AIRBAG;
				
				while ((++x < att_tabel.Count) && (found == false))
				{
					if (att_tabel[x].m_att_type == comp_type)
					{
						found = true;
					}
				}

				if (found == true)
				{
					string comp_header = Get_Component_FO_Header_By_Type(comp_type);
					string comp_color = Constants.IDS_SVG_COMP_COLOR_AIRBAG;
					string comp_color_border = Constants.IDS_SVG_COMP_COLOR_AIRBAG_BORDER;

					int func_res = Add_Vehicle_Component_To_FO_Buffer(graphics, buf, att_tabel,
						comp_type, comp_color, comp_color_border, comp_header);
					
					if (func_res != Constants.NO_ERROR)
					{
						return(func_res);
					}
				}
			
				// check if electro frame needs to be added
				x = -1;
				found = false;
				comp_type = SVGCompType.ELECTRO;
				
				while ((++x < att_tabel.Count) && (found == false))
				{
					if (att_tabel[x].m_att_type == comp_type)
					{
						found = true;
					}
				}

				if (found == true)
				{
					string comp_header = Get_Component_FO_Header_By_Type(comp_type);
					string comp_color = Constants.IDS_SVG_COMP_COLOR_ELEC;
					string comp_color_border = Constants.IDS_SVG_COMP_COLOR_ELEC_BORDER;

					int func_res = Add_Vehicle_Component_To_FO_Buffer(graphics, buf, att_tabel,
						comp_type, comp_color, comp_color_border, comp_header);
					
					if (func_res != Constants.NO_ERROR)
					{
						return(func_res);
					}
				}

				// check if belt pretensioner frame needs to be added
				x = -1;
				found = false;
				comp_type = SVGCompType.BELTPRET;
				
				while ((++x < att_tabel.Count) && (found == false))
				{
					if (att_tabel[x].m_att_type == comp_type)
					{
						found = true;
					}
				}

				if (found == true)
				{
					string comp_header = Get_Component_FO_Header_By_Type(comp_type);
					string comp_color = Constants.IDS_SVG_COMP_COLOR_BELTPRET;
					string comp_color_border = Constants.IDS_SVG_COMP_COLOR_BELTPRET_BORDER;

					int func_res = Add_Vehicle_Component_To_FO_Buffer(graphics, buf, att_tabel,
						comp_type, comp_color, comp_color_border, comp_header);
					
					if (func_res != Constants.NO_ERROR)
					{
						return(func_res);
					}
				}

				// check if the reinforcements frame needs to be added
				x = -1;
				found = false;
				comp_type = SVGCompType.REINFORCE;
				
				while ((++x < att_tabel.Count) && (found == false))
				{
					if (att_tabel[x].m_att_type == comp_type)
					{
						found = true;
					}
				}

				if (found == true)
				{
					string comp_header = Get_Component_FO_Header_By_Type(comp_type);
					string comp_color = Constants.IDS_SVG_COMP_COLOR_REINF;
					string comp_color_border = Constants.IDS_SVG_COMP_COLOR_REINF_BORDER;

					int func_res = Add_Vehicle_Component_To_FO_Buffer(graphics, buf, att_tabel,
						comp_type, comp_color, comp_color_border, comp_header);
					
					if (func_res != Constants.NO_ERROR)
					{
						return(func_res);
					}
				}				

				// check if the miscellaneous frame needs to be added
				x = -1;
				found = false;
				comp_type = SVGCompType.MISC;
				
				while ((++x < att_tabel.Count) && (found == false))
				{
					if (att_tabel[x].m_att_type == comp_type)
					{
						found = true;
					}
				}

				if (found == true)
				{
					string comp_header = Get_Component_FO_Header_By_Type(comp_type);
					string comp_color = Constants.IDS_SVG_COMP_COLOR_MISC;
					string comp_color_border = Constants.IDS_SVG_COMP_COLOR_MISC_BORDER;

					int func_res = Add_Vehicle_Component_To_FO_Buffer(graphics, buf, att_tabel,
						comp_type, comp_color, comp_color_border, comp_header);
					
					if (func_res != Constants.NO_ERROR)
					{
						return(func_res);
					}
				}

				// check if the RSA frame needs to be added
				// only for the RSA and TOTAL modes
				if (graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_RSA ||
					graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_RSA ||
					graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_SVG_APP_RSA ||
					graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_TOTAL ||
					graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_TOTAL ||
					graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_SVG_APP_TOTAL)
				{
					x = -1;
					found = false;
					comp_type = SVGCompType.RSA;
				
					while ((++x < att_tabel.Count) && (found == false))
					{
						if (att_tabel[x].m_att_type == comp_type)
						{
							found = true;
						}
					}

					if (found == true)
					{
						string comp_header = Get_Component_FO_Header_By_Type(comp_type);
						string comp_color = Constants.IDS_SVG_COMP_COLOR_MISC;
						string comp_color_border = Constants.IDS_SVG_COMP_COLOR_MISC_BORDER;

						int func_res = Add_Vehicle_Component_To_FO_Buffer(graphics, buf, att_tabel,
							comp_type, comp_color, comp_color_border, comp_header);
					
						if (func_res != Constants.NO_ERROR)
						{
							return(func_res);
						}
					}				
				} // IF QUALARA-MODE

				// check if the glazing frame needs to be added
				x = -1;
				found = false;
				comp_type = SVGCompType.GLAZING;
				
				while ((++x < att_tabel.Count) && (found == false))
				{
					if (att_tabel[x].m_att_type == comp_type)
					{
						found = true;
					}
				}

				if (found == true)
				{
					string comp_header = Get_Component_FO_Header_By_Type(comp_type);
					string comp_color = Constants.IDS_SVG_COMP_COLOR_GLAZING;
					string comp_color_border = Constants.IDS_SVG_COMP_COLOR_GLAZING_BORDER;

					int func_res = Add_Vehicle_Component_To_FO_Buffer(graphics, buf, att_tabel,
						comp_type, comp_color, comp_color_border, comp_header);
					
					if (func_res != Constants.NO_ERROR)
					{
						return(func_res);
					}
				}	
				
				
				// check if the hydrogen frame needs to be added
				x = -1;
				found = false;
				comp_type = SVGCompType.HYDROGEN;
				
				while ((++x < att_tabel.Count) && (found == false))
				{
					if (att_tabel[x].m_att_type == comp_type)
					{
						found = true;
					}
				}

				if (found == true)
				{
					string comp_header = Get_Component_FO_Header_By_Type(comp_type);
					string comp_color = Constants.IDS_SVG_COMP_COLOR_HYDROGEN;
					string comp_color_border = Constants.IDS_SVG_COMP_COLOR_HYDROGEN_BORDER;

					int func_res = Add_Vehicle_Component_To_FO_Buffer(graphics, buf, att_tabel,
						comp_type, comp_color, comp_color_border, comp_header);
					
					if (func_res != Constants.NO_ERROR)
					{
						return(func_res);
					}
				}		
				
				// check if the airco frame needs to be added
				x = -1;
				found = false;
				comp_type = SVGCompType.AIRCO;
				
				while ((++x < att_tabel.Count) && (found == false))
				{
					if (att_tabel[x].m_att_type == comp_type)
					{
						found = true;
					}
				}

				if (found == true)
				{
					string comp_header = Get_Component_FO_Header_By_Type(comp_type);
					string comp_color = Constants.IDS_SVG_COMP_COLOR_AIRCO;
					string comp_color_border = Constants.IDS_SVG_COMP_COLOR_AIRCO_BORDER;

					int func_res = Add_Vehicle_Component_To_FO_Buffer(graphics, buf, att_tabel,
						comp_type, comp_color, comp_color_border, comp_header);
					
					if (func_res != Constants.NO_ERROR)
					{
						return(func_res);
					}
				}				


		} // IF QUALARA-MODE
	
			// generate ending tags for components
			buf.Append(IDS_FO_END_COMP_TABLE);

			return (Constants.NO_ERROR);
		}

		#region Text

		//----------------------------------------------------------------------------------------
		// Name : Get_Component_FO_Header_By_Type (internal)
		// Desc : Returns the standard text for the PDF header based on the component type
		// Parameters: comp_type (in) -  SVG component type
		// Return    : header text for the component type
		//----------------------------------------------------------------------------------------
		internal string Get_Component_FO_Header_By_Type(SVGCompType comp_type)
		{
			// RSA shares the miscellaneous header text. UNKNOWN and any unlisted type give an
			// empty header. A header that was never set returns null, which AppendFormat writes as
			// empty text.
			switch (comp_type)
			{
				case SVGCompType.HYDROGEN:
					return (m_std_txt_hydrogen);

				case SVGCompType.AIRBAG:
					return (m_std_txt_airbag);

				case SVGCompType.ELECTRO:
					return (m_std_txt_elec); 

				case SVGCompType.HVELECTRO:
					return (m_std_txt_hvelec);
			
				case SVGCompType.BELTPRET:
					return (m_std_txt_beltpret);

				case SVGCompType.MISC:
					return (m_std_txt_misc);

				case SVGCompType.REINFORCE:
					return (m_std_txt_reinf);

				case SVGCompType.GLAZING:
					return (m_std_txt_glazing);

				case SVGCompType.RSA:
					return (m_std_txt_misc);

				case SVGCompType.AIRCO:
					return (m_std_txt_airco);

				case SVGCompType.UNKNOWN:
				default:
					return ("");
			}
		}

		#endregion

		//----------------------------------------------------------------------------------------
		// Name : Add_Vehicle_Component_To_FO_Buffer (protected)
		// Desc : Add a vehicle component to the internal FO buffer. A vehicle component consists
		//        of a header with the main category and the information below it. This also
		//        includes group name info in bold italic. If images are specified in the SVG
		//        within a group, these are resized and placed within a column next to the
		//        information text. Altough there are 3 columns, only 2 are used because the
		//        layout is split into 3 parts: the vehicle image and 2 columns. The first column
		//        has preference: images are only placed in the second column.
		//
		// Parameters: graphics (in) - graphics object
		//             buf (in) - buffer in which the FO data will be stored
		//             att_tabel (in)- vehicle attribute table
		//             comp_type (in) - vehicle component type of the attribute table to be checked
		//             comp_color (in) - color of the vehicle component header
		//             comp_header (in) - PDF  header info/standard text about the vehicle
		//----------------------------------------------------------------------------------------
		protected int Add_Vehicle_Component_To_FO_Buffer(CSVGGraphics graphics,
			StringBuilder buf, List<SVG_ATT_PROPERTIES> att_tabel, SVGCompType comp_type,
			string comp_color, string comp_color_border, string comp_header)
		{
			// standard start color for the even rows
			string start_color_even = Constants.IDS_PDF_BGCOLOR_ROW1;
			// standard start color for the odd rows
			string start_color_odd = Constants.IDS_PDF_BGCOLOR_ROW2;

			// current background color
			string curr_bgcolor = start_color_even;

			// The block element used as the line break inside the joined description text.
			string std_estring = Constants.IDS_SVG_FO_BLOCK_ELEMENT;

			// generate the component header (in colors)
				buf.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, IDS_FO_COMPONENT_HEADER, Constants.IDS_PDF_FGCOLOR_HEADER_BLACK,
					comp_color, comp_color_border, comp_header);

			// the current index is zero, so initialize this value with -1
			// because the loop raises this value with +1 first
			int x = -1;

			// find out how many groups are in the attribute list
			// and display each group and it's info with it's own row
			// color for the first group is -> IDS_PDF_BGCOLOR_ROW1
			// color for the next one   is  -> IDS_PDF_BGCOLOR_ROW2
			// next one                     -> IDS_PDF_BGCOLOR_ROW1
			// next one                     -> IDS_PDF_BGCOLOR_ROW2
			// etc.

			while (++x < att_tabel.Count)
			{
				string line = string.Empty; 
				string dz_line = string.Empty;

				if (att_tabel[x].m_att_type == comp_type)
				{
					// The colour is toggled before the row is written. The first matching group
					// therefore gets IDS_PDF_BGCOLOR_ROW2, the second ROW1, and so on. The
					// sequence restarts for every component section.
					if (curr_bgcolor == start_color_even)
					{
						curr_bgcolor = start_color_odd;
					}
					else
					{
						curr_bgcolor = start_color_even;
					}

					// generate start tag for the table row
					buf.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, IDS_FO_START_COMPONENT_ROW, 
						curr_bgcolor);

					// no danger zone: the normal component description is used
					if (String.IsNullOrEmpty(att_tabel[x].m_att_dangerz_title))
					{
						int z = -1;
						while (++z < att_tabel[x].m_att_desc.Count)
						{
							// if string array entry is empty -> just generate a line feed
							string temp_text = att_tabel[x].m_att_desc[z];
							// An empty entry becomes a bare block element, which gives a line
							// break in the output. It also makes the next piece start without a
							// leading space.
							if (String.IsNullOrEmpty(temp_text) == true)
							{
								line += std_estring;
							}
							else
							{
								// perform PDF text cleanup
								var cleanup_res = Apply_PDF_Cleanup(att_tabel[x].m_att_pdfs, ref temp_text);
								// Apply_PDF_Cleanup only returns NO_ERROR here. The check keeps
								// the return code passed up if that changes. Any error abandons
								// the row half written in buf.
								if (cleanup_res != Constants.NO_ERROR)
								{
									// report cleanup error
									return (cleanup_res);
								}

								// add the string to the text line
								// Only add a space if the following line doesn't start with
								// a '-' or two spaces
								if (String.IsNullOrEmpty(line) || line.EndsWith(std_estring))
								{
									line += temp_text;
								}
								else if (temp_text.StartsWith("- ") || temp_text.StartsWith("  "))
								{	// it's can be used for lists, so add a newline
									line = line + std_estring + temp_text;
								}
								else
								{	// add a normal space
									line = line + " " + temp_text;
								}

							}
						}
						// With no photos, the text cell spans both table columns (144mm + 52mm =
						// 196mm). Otherwise it keeps 144mm, and the pictures cell fills the 52mm
						// column.
						buf.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, IDS_FO_COMPONENT_TEXT,
							((att_tabel[x].m_att_photos.Count == 0) ? " number-columns-spanned=\"2\"" : string.Empty),
							att_tabel[x].m_att_title, line);

					}

					// danger zone present: the danger zone description is used
					else
					{
						int z = -1;
						// The bound is Count - 1, so the final entry of m_att_dangerz_desc is
						// never written. With 4 entries, indices 0 to 2 are joined. With 0 or 1
						// entries the loop body does not run and dz_line stays empty.
						while (++z < att_tabel[x].m_att_dangerz_desc.Count - 1)
						{
							// if string array entry is empty -> just generate a line feed
							string temp_text = att_tabel[x].m_att_dangerz_desc[z];
							if (String.IsNullOrEmpty(temp_text) == true)
							{
								dz_line += std_estring;
							}
							else
							{
								// perform PDF text cleanup
								var cleanup_res = Apply_PDF_Cleanup(att_tabel[x].m_att_pdfs, ref temp_text);
								if (cleanup_res != Constants.NO_ERROR)
								{
									// report cleanup error
									return (cleanup_res);
								}

								// add the string to the text line
								// Only add a space if the following line doesn't start with
								// a '-' or two spaces
								if (String.IsNullOrEmpty(dz_line) || dz_line.EndsWith(std_estring))
								{
									dz_line += temp_text;
								}
								else if (temp_text.StartsWith("- ") || temp_text.StartsWith("  "))
								{	// it's can be used for lists, so add a newline
									dz_line = dz_line + std_estring + temp_text;
								}
								else
								{	// add a normal space
									dz_line = dz_line + " " + temp_text;
								}
								
							}
							// The trim runs only on the pass for the second-to-last entry, which
							// is the last entry this loop visits.
							if ((z == att_tabel[x].m_att_dangerz_desc.Count - 2) &&
									(!String.IsNullOrEmpty(dz_line)) &&
									(dz_line.EndsWith(std_estring)))
							{	// last entry, so remove the trailing line ending
								// Cuts a fixed 11 characters. This must equal the length of
								// IDS_SVG_FO_BLOCK_ELEMENT for only the trailing block element to
								// be removed. If that constant changes length, this number has to
								// follow it.
								dz_line = dz_line.Substring(0, dz_line.Length - 11);
							}
						}
						// Like the normal text cell, except that the title block gets white text
						// on the danger zone colour. Here m_att_dangerz_title replaces m_att_title
						// as the bold heading.
						buf.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, IDS_FO_COMPONENT_TEXT_DZ,
							((att_tabel[x].m_att_photos.Count == 0) ? " number-columns-spanned=\"2\"" : string.Empty),
								graphics.Get_Titlebar_DZ_Color(), att_tabel[x].m_att_dangerz_title, dz_line);

					}
					//
					// Add pictures
					//
					if (att_tabel[x].m_att_photos.Count > 0)
					{
						int y = -1;
						// The pictures are collected separately and then inserted whole as {0} of
						// IDS_FO_PICTURES. This puts them in one cell in the second column.
						StringBuilder buf2 = new StringBuilder(2048);


						while (++y < att_tabel[x].m_att_photos.Count)
						{
							// Only pictures after the first get 2mm spacing above, so the first
							// picture aligns with the top of the cell.
							buf2.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
								IDS_FO_PICTURE_WITH_CAPTION, ((y == 0) ? (string.Empty) : (" space-before=\"2mm\"")),
																att_tabel[x].m_att_photos[y].m_file_name, att_tabel[x].m_att_photos[y].m_caption);
						}

						// buf2 is passed as the format argument, so its ToString text is inserted.
						// Braces inside the picture markup are not parsed as format items.
						buf.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, IDS_FO_PICTURES, buf2);
					}

					// generate end tag for the table row
					buf.Append(IDS_FO_END_COMPONENT_ROW);
				}
			} // WHILE

			// insert an empty row after the component
					buf.Append(IDS_FO_EMPTY_ROW);

			return (Constants.NO_ERROR);
		}

		//----------------------------------------------------------------------------------------
		// Name : Add_Hybrid_Info_To_FO_Buffer (protected)
		// Desc : Add the groups whose name contains the given group name to the internal FO buffer.
		//
		// Parameters: graphics (in) - graphics object
		//             buf (in) - buffer in which the FO data will be stored
		//             att_tabel (in)- vehicle attribute table
		//             group_name (in) - text the group name of an attribute must contain
		//----------------------------------------------------------------------------------------
		protected int Add_Hybrid_Info_To_FO_Buffer(CSVGGraphics graphics,
			StringBuilder buf, List<SVG_ATT_PROPERTIES> att_tabel, string group_name)
		{
			if (buf == null)
			{		// safety belt
				return (Errors.CSVGAI_AHITFOB_OBJECT_NULL);
			}

			if (att_tabel.Count <= 0)
			{
				// There are no attribute groups to write, so finish here
				return (Constants.NO_ERROR);
			}

			// standard start color for the even rows
			string start_color_even = Constants.IDS_PDF_BGCOLOR_ROW1; 

			string std_estring = Constants.IDS_SVG_FO_BLOCK_ELEMENT;

			// the current index is zero, so initialize this value with -1
			// because the loop raises this value with +1 first
			int x = -1; 

			// find out how many groups are in the attribute list
			// and display each group and it's info with it's own row

			while (++x < att_tabel.Count)
			{
				// Only UNKNOWN groups are matched, and the match is by substring, so the key may
				// appear anywhere in the group name. The search is ordinal and case-sensitive.
				if ((att_tabel[x].m_att_type == SVGCompType.UNKNOWN) &&
					(att_tabel[x].m_att_groupname.IndexOf(group_name) != -1))
				{
					// Same toggle as in the component rows: the first matching group is drawn in
					// IDS_PDF_BGCOLOR_ROW2. The header colour, by contrast, always comes from the
					// danger zone title bar colour.
					if (start_color_even == Constants.IDS_PDF_BGCOLOR_ROW1)
					{
						start_color_even = Constants.IDS_PDF_BGCOLOR_ROW2;
					}
					else
					{
						start_color_even = Constants.IDS_PDF_BGCOLOR_ROW1;
					}
		
					// Each hybrid group gets its own header row with white text on the danger zone
					// title bar colour, unlike components, which share one header per section.
					var color_hdr = graphics.Get_Titlebar_DZ_Color();
					var color_hdr_border = Constants.IDS_SVG_HDR_HYBRID_BORDER_COLOR;

					// generate the header for this component
					buf.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
						IDS_FO_COMPONENT_HEADER, Constants.IDS_PDF_FGCOLOR_HEADER_WHITE,
						color_hdr, color_hdr_border, att_tabel[x].m_att_title);

					// generate start tag for the table row
					buf.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, IDS_FO_START_COMPONENT_ROW, start_color_even); 

					// prepare information display
					string line = string.Empty; 
					int z = -1;
					while (++z < att_tabel[x].m_att_desc.Count)
					{
						// if string array entry is empty -> just generate a line feed
						string temp_text = att_tabel[x].m_att_desc[z];
						// Empty entries become line breaks, the same as in the component text.
						if (String.IsNullOrEmpty(temp_text) == true)
						{
							line += std_estring;
						}
						else
						{
							// perform PDF text cleanup
							var cleanup_res = Apply_PDF_Cleanup(att_tabel[x].m_att_pdfs, ref temp_text);
							if (cleanup_res != Constants.NO_ERROR)
							{
								// report cleanup error
								return (cleanup_res);
							}

							// add the string to the text line
							// Only add a space if the following line doesn't start with
							// a '-' or two spaces
							if (String.IsNullOrEmpty(line) || line.EndsWith(std_estring))
							{
								line += temp_text;
							}
							else if (temp_text.StartsWith("- ") || temp_text.StartsWith("  "))
							{	// it's can be used for lists, so add a newline
								line = line + std_estring + temp_text;
							}
							else
							{	// add a normal space
								line = line + " " + temp_text;
							}
						}
					}
					// The description cell has no bold title line. The title is already shown in
					// the header row above.
					buf.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, IDS_FO_COMPONENT_DESC_TEXT,
						(att_tabel[x].m_att_photos.Count == 0) ? " number-columns-spanned=\"2\"" : string.Empty, line);

					//
					// Add pictures
					//

					if (att_tabel[x].m_att_photos.Count > 0)
					{
						z = -1;
						StringBuilder buf2 = new StringBuilder(2048);

						while (++z < att_tabel[x].m_att_photos.Count)
						{
							buf2.AppendFormat(System.Globalization.CultureInfo.InvariantCulture,
								IDS_FO_PICTURE_WITH_CAPTION, ((z == 0) ? 
								(string.Empty) : (" space-before=\"2mm\"")), att_tabel[x].m_att_photos[z].m_file_name,  
								att_tabel[x].m_att_photos[z].m_caption);
						}

						// put all picture-frame-elements into a document element
						buf.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, IDS_FO_PICTURES, buf2);
					}

					// end header wrapper
					buf.Append(IDS_FO_END_COMPONENT_ROW);
				}
			} // WHILE

			// insert an empty line to prevent a hug within two tables
			buf.Append(IDS_FO_EMPTY_ROW);
			// The trailing empty row has keep-with-previous set, so it stays on the page of the
			// last row.
			return (Constants.NO_ERROR);
		}

		private int Apply_PDF_Cleanup(List<SVG_ATT_PDF> att_pdfs, ref string line)
		{
			// Don't apply any clean up if we don't have a cleanup string to work with
			if (String.IsNullOrWhiteSpace(m_linked_pdf_cleanup_string)){ return Constants.NO_ERROR; }
			var temp_line = line;
			// A ref parameter cannot be captured by a lambda, so the filter reads the copy
			// temp_line. Captions are matched against the text as it was on entry, and ToArray
			// fixes that set before any replacement changes line.
			foreach (var pdf in att_pdfs.Where(x => temp_line.Contains(x.m_caption)).ToArray())
			{
				// Generate the link text from the cleanup string
				var link_text = String.Format(m_linked_pdf_cleanup_string, pdf.m_caption);
				// Every occurrence of the caption is replaced. If one caption is contained in
				// another, the shorter one can also be replaced inside the link text already built
				// for the longer one.
				line = line.Replace(pdf.m_caption, link_text);
			}

			return Constants.NO_ERROR;
		}

		#region Statics

		/// <summary>
		/// {0} is the owner password and {1} the document title. The extract, modify and assembly
		/// permissions are denied in the produced PDF.
		/// </summary>
		private static string IDS_FO_XMLHEADER
		{ get { return ("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" +
				"<fo:root xmlns:fo=\"http://www.w3.org/1999/XSL/Format\" xmlns:ibex=\"http://www.xmlpdf.com/2003/ibex/Format\">\r\n" +
				"<ibex:security owner-password='{0}' deny-extract='true' deny-modify='true' deny-assembly='true' bits='128'/>\r\n" +
				"<ibex:properties title=\"{1}\" subject=\"data sheet\" author=\"Northwind Safety Data Ltd\" keywords=\"qualara\" creator=\"Northwind Safety Data Ltd\"/>\r\n"); } }

		/// <summary>
		/// The A4 page is 210mm wide. The 2mm page margins and 5mm body margins on each side leave
		/// 210 - 4 - 10 = 196mm. The vehicle header column and the two component columns (144 + 52)
		/// add up to this width.
		/// </summary>
		private static string IDS_FO_PAGE_SETUP
		{ get
			{ return("\t<fo:layout-master-set>\r\n" +
				"\t\t<fo:simple-page-master master-name=\"qualara_vehicle\" page-width=\"210mm\" page-height=\"297mm\" margin-top=\"5mm\" margin-bottom=\"5mm\" margin-left=\"2mm\" margin-right=\"2mm\">\r\n" +
				"\t\t\t<fo:region-body margin-left=\"5mm\" margin-right=\"5mm\" margin-top=\"14mm\" margin-bottom=\"5mm\" background-color=\"white\" region-name=\"body\"/>\r\n" +
				"\t\t\t<fo:region-before extent=\"14mm\" border-bottom=\"solid\" border-bottom-width=\"thin\" region-name=\"header\"/>\r\n" +
				"\t\t\t<fo:region-after extent=\"5mm\" border-top=\"solid\" border-top-width=\"thin\" region-name=\"footer\"/>\r\n" +
				"\t\t\t<fo:region-start extent=\"5mm\"/>\r\n" +
				"\t\t\t<fo:region-end extent=\"5mm\"/>\r\n" +
				"\t\t</fo:simple-page-master>\r\n" +
				"\t</fo:layout-master-set>\r\n"); } }

		/// <summary>
		/// The master-reference must equal the master-name defined in IDS_FO_PAGE_SETUP.
		/// </summary>
		private static string IDS_FO_PAGE_SEQ_MASTER_REF
		{ get { return("\t<fo:page-sequence master-reference=\"qualara_vehicle\">\r\n"); } }

		/// <summary>
		/// The flow-names must match the region-names "header" and "footer" in the page master. The
		/// footer columns add up to 52 + 92 + 52 = 196mm. {0} is the footer background colour and
		/// {1} the logo markup.
		/// </summary>
		private static string IDS_FO_PAGE_HEADER_FOOTER
		{ get { return("\t\t<fo:static-content flow-name=\"header\">\r\n" +
				"\t\t\t<fo:table-and-caption font-family=\"arial\">\r\n" +
				"\t\t\t\t<fo:table>\r\n" +
				"\t\t\t\t\t<fo:table-column column-number=\"1\" column-width=\"170mm\" column-height=\"12mm\"/>\r\n" +
				"\t\t\t\t\t<fo:table-column column-number=\"2\" column-width=\"26mm\" column-height=\"12mm\"/>\r\n" +
				"\t\t\t\t\t<fo:table-body>\r\n" +
				"\t\t\t\t\t\t<fo:table-row>\r\n" +
				"\t\t\t\t\t\t\t<fo:table-cell padding=\"0mm\">\r\n" +
				"\t\t\t\t\t\t\t\t<fo:block font-size=\"12pt\" font-family=\"arial\"><fo:inline font-weight=\"bold\">Know What's Inside</fo:inline>&#xA0;&#xA0;&#xA0;www.northwind-safety.example</fo:block>\r\n" +
				"\t\t\t\t\t\t\t</fo:table-cell>\r\n" +
				"\t\t\t\t\t\t\t<fo:table-cell padding=\"0mm\">\r\n" +
				"\t\t\t\t\t\t\t</fo:table-cell>\r\n" +
				"\t\t\t\t\t\t</fo:table-row>\r\n" +
				"\t\t\t\t\t</fo:table-body>\r\n" +
				"\t\t\t\t</fo:table>\r\n" +
				"\t\t\t</fo:table-and-caption>\r\n" +
				"\t\t</fo:static-content>\r\n" +
				"\t\t<fo:static-content flow-name=\"footer\" font-family=\"arial\">\r\n" +
				"\t\t\t<fo:table-and-caption font-family=\"arial\">\r\n" +
				"\t\t\t\t<fo:table>\r\n" +
				"\t\t\t\t\t<fo:table-column column-number=\"1\" column-width=\"52mm\" column-height=\"12mm\"/>\r\n" +
				"\t\t\t\t\t<fo:table-column column-number=\"2\" column-width=\"92mm\" column-height=\"12mm\"/>\r\n" +
				"\t\t\t\t\t<fo:table-column column-number=\"3\" column-width=\"52mm\" column-height=\"12mm\"/>\r\n" +
				"\t\t\t\t\t<fo:table-body>\r\n" +
				"\t\t\t\t\t\t<fo:table-row background-color=\"{0}\" border-bottom=\"solid\" border-bottom-width=\"thin\" border-left=\"solid\" border-left-width=\"thin\" border-right=\"solid\" border-right-width=\"thin\">\r\n" +
				"\t\t\t\t\t\t\t<fo:table-cell padding=\"0.5mm\" margin-left=\"0.5mm\">\r\n" +
				"\t\t\t\t\t\t\t\t<fo:block>\r\n" +
				"\t\t\t\t\t\t\t\t\t{1}\r\n" +
				"\t\t\t\t\t\t\t\t</fo:block>\r\n" +
				"\t\t\t\t\t\t\t</fo:table-cell>\r\n" +
				"\t\t\t\t\t\t\t<fo:table-cell padding=\"1mm\">\r\n" +
				"\t\t\t\t\t\t\t\t<fo:block text-align=\"center\" font-size=\"8pt\" color=\"white\">\r\n" +
				"\t\t\t\t\t\t\t\t\tCopyright (C) 2023 Northwind Safety Data Ltd. All rights reserved\r\n" +
				"\t\t\t\t\t\t\t\t</fo:block>\r\n" +
				"\t\t\t\t\t\t\t</fo:table-cell>\r\n" +
				"\t\t\t\t\t\t\t<fo:table-cell padding=\"1mm\">\r\n" +
				"\t\t\t\t\t\t\t\t<fo:block text-align=\"end\" font-size=\"8pt\" color=\"white\">\r\n" +
				"\t\t\t\t\t\t\t\t\tPage <fo:page-number/> of <fo:page-number-citation ref-id=\"last-page\"/>\r\n" +
				"\t\t\t\t\t\t\t\t</fo:block>\r\n" +
				"\t\t\t\t\t\t\t</fo:table-cell>\r\n" +
				"\t\t\t\t\t\t</fo:table-row>\r\n" +
				"\t\t\t\t\t</fo:table-body>\r\n" +
				"\t\t\t\t</fo:table>\r\n" +
				"\t\t\t</fo:table-and-caption>\r\n" +
				"\t\t</fo:static-content>\r\n"); } }

		/// <summary>
		/// This opens fo:flow "body", which IDS_FO_END_BODY_FLOW closes. {0} is the background
		/// colour, {1} the encoded title, and {2} the subtitle, encoded by Get_PDF_Document_SubTitle.
		/// </summary>
		private static string IDS_FO_VEHICLE_HEADER
		{ get
			{ return("\t\t<fo:flow flow-name=\"body\" font-family=\"arial\">\r\n" +
				"\t\t\t<fo:table-and-caption font-family=\"arial\">\r\n" +
				"\t\t\t\t<fo:table>\r\n" +
				"\t\t\t\t\t<fo:table-column column-number=\"1\" column-width=\"196mm\" column-height=\"12mm\"/>\r\n" +
				"\t\t\t\t\t<fo:table-body>\r\n" +
				"\t\t\t\t\t\t<fo:table-row background-color=\"{0}\" border-bottom=\"solid\" border-bottom-width=\"thin\" border-left=\"solid\" border-left-width=\"thin\" border-right=\"solid\" border-right-width=\"thin\">\r\n" +
				"\t\t\t\t\t\t\t<fo:table-cell padding=\"0mm\">\r\n" +
				"\t\t\t\t\t\t\t\t<fo:table>\r\n" +
				"\t\t\t\t\t\t\t\t\t<fo:table-body>\r\n" +
				"\t\t\t\t\t\t\t\t\t\t<fo:table-row height=\"6.5mm\">\r\n" +
				"\t\t\t\t\t\t\t\t\t\t\t<fo:table-cell display-align=\"center\" padding=\"0mm\">\r\n" +
				"\t\t\t\t\t\t\t\t\t\t\t\t<fo:block font-size=\"14pt\" font-weight=\"bold\" color=\"white\" text-align=\"left\" margin-left=\"2mm\">\r\n" +
				"\t\t\t\t\t\t\t\t\t\t\t\t\t{1}\r\n" +
				"\t\t\t\t\t\t\t\t\t\t\t\t</fo:block>\r\n" +
				"\t\t\t\t\t\t\t\t\t\t\t</fo:table-cell>\r\n" +
				"\t\t\t\t\t\t\t\t\t\t</fo:table-row>\r\n" +
				"\t\t\t\t\t\t\t\t\t\t<fo:table-row height=\"5.5mm\">\r\n" +
				"\t\t\t\t\t\t\t\t\t\t\t<fo:table-cell display-align=\"center\" padding=\"0mm\">\r\n" +
				"\t\t\t\t\t\t\t\t\t\t\t\t<fo:block font-size=\"8pt\" color=\"white\" text-align=\"left\" margin-left=\"2mm\">\r\n" +
				"\t\t\t\t\t\t\t\t\t\t\t\t\t{2}\r\n" +
				"\t\t\t\t\t\t\t\t\t\t\t\t</fo:block>\r\n" +
				"\t\t\t\t\t\t\t\t\t\t\t</fo:table-cell>\r\n" +
				"\t\t\t\t\t\t\t\t\t\t</fo:table-row>\r\n" +
				"\t\t\t\t\t\t\t\t\t</fo:table-body>\r\n" +
				"\t\t\t\t\t\t\t\t</fo:table>\r\n" +
				"\t\t\t\t\t\t\t</fo:table-cell>\r\n" +
				"\t\t\t\t\t\t</fo:table-row>\r\n" +
				"\t\t\t\t\t</fo:table-body>\r\n" +
				"\t\t\t\t</fo:table>\r\n" +
				"\t\t\t</fo:table-and-caption>\r\n"); } }

		private static string IDS_FO_SVG_VEHICLE
		{ get { 
            // The content is scaled slightly below the 184mm by 130mm box, so that the drawing
            // does not force a page break.
            return("\t\t\t<fo:block>\r\n" +
				"\t\t\t\t<fo:external-graphic width=\"184mm\" height=\"130mm\" content-width=\"180mm\" content-height=\"127mm\" display-align=\"center\" text-align=\"center\" src=\"url({0})\"/>\r\n" + // 1% decrease to avoid pag break
				"\t\t\t</fo:block>\r\n"); } }

		private static string IDS_FO_START_COMP_TABLE
		{ get { return("\t\t\t<fo:table-and-caption>\r\n" +
				"\t\t\t\t<fo:table>\r\n" +
				"\t\t\t\t\t<fo:table-column column-number=\"1\" column-width=\"144mm\"/>\r\n" +
				"\t\t\t\t\t<fo:table-column column-number=\"2\" column-width=\"52mm\"/>\r\n" +
				"\t\t\t\t\t<fo:table-body>\r\n"); } }

		/// <summary>
		/// keep-with-next keeps a section header on the same page as its first row. The cell spans
		/// both columns. {0} is the text colour, {1} the fill and {2} the border.
		/// </summary>
		private static string IDS_FO_COMPONENT_HEADER
		{ get { return("\t\t\t\t\t\t<fo:table-row keep-with-next=\"always\" color=\"{0}\" background-color=\"{1}\" border-color=\"{2}\" border=\"solid\" border-width=\"thin\">\r\n" +
				"\t\t\t\t\t\t\t<fo:table-cell padding-left=\"1mm\" padding-right=\"1mm\" padding-top=\"2mm\" padding-bottom=\"2mm\" number-columns-spanned=\"2\">\r\n" +
				"\t\t\t\t\t\t\t\t<fo:block font-size=\"12pt\" font-weight=\"bold\">{3}</fo:block>\r\n" +
				"\t\t\t\t\t\t\t</fo:table-cell>\r\n" +
				"\t\t\t\t\t\t</fo:table-row>\r\n"); } }

		/// <summary>
		/// keep-together keeps each group's text and pictures on one page.
		/// </summary>
		private static string IDS_FO_START_COMPONENT_ROW
		{ get { return("\t\t\t\t\t\t<fo:table-row keep-together.within-page=\"always\" background-color=\"{0}\">\r\n"); } }

		private static string IDS_FO_END_COMPONENT_ROW
		{ get { return("\t\t\t\t\t\t</fo:table-row>\r\n"); } }

		private static string IDS_FO_EMPTY_ROW
		{ get { return("\t\t\t\t\t\t<fo:table-row keep-with-previous=\"always\">\r\n" +
				"\t\t\t\t\t\t\t<fo:table-cell padding-left=\"1mm\" padding-right=\"1mm\" padding-top=\"2mm\" padding-bottom=\"2mm\" number-columns-spanned=\"2\">\r\n" +
				"\t\t\t\t\t\t\t\t<fo:block font-size=\"11pt\"> </fo:block>\r\n" +
				"\t\t\t\t\t\t\t</fo:table-cell>\r\n" +
				"\t\t\t\t\t\t</fo:table-row>\r\n"); } }

		private static string IDS_FO_COMPONENT_DESC_TEXT
		{ get { return("\t\t\t\t\t\t\t<fo:table-cell padding-left=\"1mm\" padding-right=\"1mm\" padding-top=\"2mm\" padding-bottom=\"2mm\"{0}>\r\n" +
				"\t\t\t\t\t\t\t\t<fo:block font-size=\"11pt\" white-space-treatment=\"preserve\" white-space-collapse=\"false\">{1}</fo:block>\r\n" +
				"\t\t\t\t\t\t\t</fo:table-cell>\r\n"); } }

		/// <summary>
		/// {0} is either empty or a space-before attribute, so it must begin with a space. {1} is
		/// the image source and {2} the caption.
		/// </summary>
		private static string IDS_FO_PICTURE_WITH_CAPTION
		{ get { return("\t\t\t\t\t\t\t\t<fo:block{0}>\r\n" +
				"\t\t\t\t\t\t\t\t\t<fo:external-graphic border=\"inset\" border-width=\"thin\" content-width=\"50mm\" content-height=\"30.5mm\" src=\"{1}\" dpi=\"48\"/>\r\n" +
				"\t\t\t\t\t\t\t\t</fo:block>\r\n" +
				"\t\t\t\t\t\t\t\t<fo:block font-size=\"8pt\" font-style=\"italic\">\r\n" +
				"\t\t\t\t\t\t\t\t\t{2}\r\n" +
				"\t\t\t\t\t\t\t\t</fo:block>\r\n"); } }

		private static string IDS_FO_PICTURES
		{ get { return("\t\t\t\t\t\t\t<fo:table-cell text-align=\"end\" padding-left=\"1mm\" padding-right=\"1mm\" padding-top=\"2mm\" padding-bottom=\"2mm\">\r\n{0}" +
				"\t\t\t\t\t\t\t</fo:table-cell>\r\n"); } }

		private static string IDS_FO_END_COMP_TABLE
		{ get { return("\t\t\t\t\t</fo:table-body>\r\n" +
				"\t\t\t\t</fo:table>\r\n" +
				"\t\t\t</fo:table-and-caption>\r\n"); } }

		/// <summary>
		/// {0} is the optional column span, {1} the bold group title and {2} the joined
		/// description. The description block preserves white space, so leading spaces in list
		/// items stay visible.
		/// </summary>
		private static string IDS_FO_COMPONENT_TEXT
		{ get { return("\t\t\t\t\t\t\t<fo:table-cell padding-left=\"1mm\" padding-right=\"1mm\" padding-top=\"2mm\" padding-bottom=\"2mm\"{0}>\r\n" +
				"\t\t\t\t\t\t\t\t<fo:block line-height=\"5mm\" space-after=\"2mm\">\r\n" +
				"\t\t\t\t\t\t\t\t\t<fo:inline font-weight=\"bold\">{1}</fo:inline>\r\n" +
				"\t\t\t\t\t\t\t\t</fo:block>\r\n" +
				"\t\t\t\t\t\t\t\t<fo:block font-size=\"11pt\" white-space-treatment=\"preserve\" white-space-collapse=\"false\">{2}</fo:block>\r\n" +
				"\t\t\t\t\t\t\t</fo:table-cell>\r\n"); } }

		/// <summary>
		/// {1} is the danger zone title bar colour and {2} the danger zone title.
		/// </summary>
		private static string IDS_FO_COMPONENT_TEXT_DZ
		{
			get
			{
				return ("\t\t\t\t\t\t\t<fo:table-cell padding-left=\"1mm\" padding-right=\"1mm\" padding-top=\"2mm\" padding-bottom=\"2mm\"{0}>\r\n" +
				"\t\t\t\t\t\t\t\t<fo:block line-height=\"5mm\" space-after=\"2mm\" color=\"white\" background-color=\"{1}\">\r\n" +
				"\t\t\t\t\t\t\t\t\t<fo:inline font-weight=\"bold\">{2}</fo:inline>\r\n" +
				"\t\t\t\t\t\t\t\t</fo:block>\r\n" +
				"\t\t\t\t\t\t\t\t<fo:block font-size=\"11pt\" white-space-treatment=\"preserve\" white-space-collapse=\"false\">{3}</fo:block>\r\n" +
				"\t\t\t\t\t\t\t</fo:table-cell>\r\n");
			}
		}

		private static string IDS_FO_END_BODY_FLOW
		{ get { return("\t\t\t<fo:block id=\"last-page\"/>\r\n" +
				"\t\t</fo:flow>\r\n" +
				"\t</fo:page-sequence>\r\n" +
				"</fo:root>"); } }

		#endregion
		#endregion
	}
	
}
