/*
 * Represents a shape that points at another shape by id through m_ref_id. In a binary file that id
 * is written as one string after the base shape fields. In SVG it is written as an xlink
 * attribute, followed by the transform attributes. Generate_SVG_Source saves the fill opacity,
 * fill color, translation and rotation, then changes them according to the referenced id, the
 * shape's own id, the locale and the mode. It lets the base class write the element with those
 * values and then puts the saved values back. Because of that, repeated generation starts from the
 * same stored state each time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace QUALARA.SvgParser
{
    /// <summary>
    /// General shape class used to represent shapes from reference modules.  
    /// </summary>
    public class CSVGReference : CSVGShape
    {
        #region protected members

        /// <summary>
        /// Id of shape being referenced.
        /// </summary>
        protected string m_ref_id;

        #endregion

        #region constructor/destructor
        /// <summary>
        /// The style is told its owner's type after the base constructor has set m_type to
        /// REFERENCE.
        /// </summary>
        public CSVGReference(CSVGGraphics graphics) : base(graphics, SVGShape.REFERENCE)
        {
            // An empty id is the starting value until a read or Set_Ref_Id replaces it.
            m_ref_id = string.Empty;

            // set style owner type
            m_style.Set_Owner_Type(m_type);
        }
        #endregion

        #region internal methods
        /// <summary>
        /// Initializes from multi-platform file.
        /// </summary>
        /// <param name="infile">Binary file.</param>
        internal override int Read_MultiPlatform_File(BinaryReader infile, int schema_version, bool translate)
        {
            // check object pointer
            if (infile == null)
            {
                // A null reader is rejected before anything is read.
                return (Errors.CSVGRRMPF_OBJECT_NULL_0);
            }

            // read in base class vars first
            int retVal = base.Read_MultiPlatform_File(infile, schema_version, translate);
            // On a base failure the id is not read, since the stream position would no longer line
            // up with it.
            if (retVal != Constants.NO_ERROR)
            {
                return (retVal);
            }

            // read in m_ref_id
            infile.ReadQualaraString(ref m_ref_id);

            // The id is read last, matching the order in which Write_MultiPlatform_File writes it.
            return (Constants.NO_ERROR);
        }

        /// <summary>
        /// Writes reference to multi-platform file.
        /// </summary>
        /// <param name="outfile">Binary file</param>
        internal override void Write_MultiPlatform_File(BinaryWriter outfile, int schema_Version)
        {
            // write out base class vars
            base.Write_MultiPlatform_File(outfile, schema_Version);

            //  write out the reference id
            outfile.WriteQualaraString(m_ref_id);
        }

        /// <summary>
        /// Generates reference SVG source.
        /// </summary>
        /// <param name="buf">output buffer</param>
        internal override int Generate_SVG_Source(StringBuilder buf, bool omit_name = false, bool omit_id = false,
            bool omit_class = false, CSVGStyle parent_style = null)
        {
            int status = Constants.NO_ERROR;
            //buttons require support for changing back opacity and color
            double cur_opacity = m_style.Get_Fill_Opacity();
            // Opacity, color, translation and rotation are saved here because the branches below
            // overwrite them on this shape and the end of the method restores them.
            int cur_fillcolor = m_style.Get_Fill_Color();
            //obtain translation in case of border object translation in RTL and ARA/HEB modes
            TRANSLATE current_translation = m_transform.Get_Translation();
            ROTATE current_rotation = m_transform.Get_Rotation();

            // In print mode a shape whose display is none produces no output at all.
            if (m_graphics.Get_Print_Mode() && Get_Style().Get_Display() == SVGDisplay.DISP_NONE)
            {
                return (Constants.NO_ERROR);
            }

            //only do this if we are drawing the full SVG
            if (m_graphics.Is_Complete_SVG())
            {
                //transparent borders ALWAYS non-transparent now
                if (m_ref_id.StartsWith("sym-BORDERS"))
                {
                    // Any referenced id starting with sym-BORDERS is drawn fully opaque in the
                    // button off color, or in its dark-mode variant when dark mode is on.
                    m_style.Set_Fill_Opacity(1.0);
                    if (!m_graphics.Get_Use_Dark_Mode())
                        m_style.Set_Fill_Color(m_graphics.Get_Button_Off_Color());
                    else
                        m_style.Set_Fill_Color(m_graphics.Get_Button_Off_Color_Dark_Mode());
                }
                else if (m_ref_id.Equals("sym-TITLEBAR"))
                {
                    // For a title bar reference the shape's own id prefix picks the fill:
                    // attribute and legend groups use the button off color, and the other listed
                    // groups use the title bar DZ color, all fully opaque; any other prefix keeps
                    // the saved style.
                    if (m_id.StartsWith("grp-ATTRIBUTEBORDER"))
                    {
                        m_style.Set_Fill_Opacity(1.0);
                        m_style.Set_Fill_Color(m_graphics.Get_Button_Off_Color());
                    }
                    else if (m_id.StartsWith("grp-DEACTIVATEBORDER"))
                    {
                        m_style.Set_Fill_Opacity(1.0);
                        m_style.Set_Fill_Color(m_graphics.Get_Titlebar_DZ_Color());
                    }
                    else if (m_id.StartsWith("grp-INTROVIEWBORDER"))
                    {
                        m_style.Set_Fill_Opacity(1.0);
                        m_style.Set_Fill_Color(m_graphics.Get_Titlebar_DZ_Color());
                    }
                    else if (m_id.StartsWith("grp-FIREBORDER"))
                    {
                        m_style.Set_Fill_Opacity(1.0);
                        m_style.Set_Fill_Color(m_graphics.Get_Titlebar_DZ_Color());
                    }
                    else if (m_id.StartsWith("grp-WATERBORDER"))
                    {
                        m_style.Set_Fill_Opacity(1.0);
                        m_style.Set_Fill_Color(m_graphics.Get_Titlebar_DZ_Color());
                    }
                    else if (m_id.StartsWith("grp-RECOVERYBORDER"))
                    {
                        m_style.Set_Fill_Opacity(1.0);
                        m_style.Set_Fill_Color(m_graphics.Get_Titlebar_DZ_Color());
                    }
                    else if (m_id.StartsWith("grp-LEGEND"))
                    {
                        m_style.Set_Fill_Opacity(1.0);
                        m_style.Set_Fill_Color(m_graphics.Get_Button_Off_Color());
                    }
                }
            }


            // Position changes apply in any output mode, while the color changes above apply only
            // to complete SVG output.
            QUALARALocale qualaraLocale = m_graphics.Get_QUALARA_Locale();
            //right to left language modes (HEB, ARA)
            if (qualaraLocale == QUALARALocale.LOC_HEB || qualaraLocale == QUALARALocale.LOC_ARA)
            {
                //RTL_CLOSE_BUTTON
                if (m_ref_id == "sym-BUTTON-CLOSE" && m_id.IndexOf("BORDER") != -1)
                {
                    // Close buttons whose own id contains BORDER are moved left by 252; for
                    // example, a translation of (300, 10) becomes (48, 10).
                    m_transform.Set_Translation(current_translation.m_x - 252, current_translation.m_y);
                }
                //RTL_NEXT_BUTTON
                else if (m_ref_id == "sym-BUTTON-NEXT")
                {
                    m_transform.Set_Translation(current_translation.m_x - 202, current_translation.m_y);
                    // Besides moving left by 202, the next button is turned 180 degrees about
                    // (249.5, 22.5), and the previous button below is turned about (224.5, 22.5).
                    m_transform.Set_Rotation(180.0, 249.5, 22.5);
                }
                //RTL_PREV_BUTTON
                else if (m_ref_id == "sym-BUTTON-PREV")
                {
                    m_transform.Set_Translation(current_translation.m_x - 152, current_translation.m_y);
                    m_transform.Set_Rotation(180.0, 224.5, 22.5);
                }
                //RTL_LEGEND_BUTTON
                else if (m_ref_id == "sym-LEGEND")
                {
                    // For these two locales the legend moves right by 204.5 instead of the small
                    // leftward shift used in the other branch.
                    m_transform.Set_Translation(current_translation.m_x + 204.5, current_translation.m_y);
                }
                // The base class writes the element using the changed style and transform.
                status = base.Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);
            }
            // AMERICAN MODE
            else
            {
                //legend should be further out in US because BORDER gets wider due to Right Mode increase width.
                if (m_ref_id == "sym-LEGEND")
                {


                    // ALL US_MODES 
                    if (m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_FULL ||
                        m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_LITE ||
                        m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_BASIC ||
                        m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_ADV_RSA)
                    {
                        // Only the four listed modes shift the legend left by 1.5; in any other
                        // mode its translation is left unchanged.
                        m_transform.Set_Translation(current_translation.m_x - 1.5, current_translation.m_y);
                    }
                }

                status = base.Generate_SVG_Source(buf, omit_name, omit_id, omit_class, parent_style);
            }



            // On failure the method returns before the closing marker and before the saved values
            // are put back.
            if (status != Constants.NO_ERROR)
            {
                return (status);
            }

            // The closing marker is appended here because the base call leaves the element open.
            buf.Append(Constants.IDS_SVG_SHAPE_END);

            m_style.Set_Fill_Opacity(cur_opacity);
            m_style.Set_Fill_Color(cur_fillcolor);

            // Restoring the translation keeps offsets from adding up: without it, a second call in
            // a right-to-left locale would move a close button another 252 to the left.
            m_transform.Set_Translation(current_translation.m_x, current_translation.m_y);
            m_transform.Set_Rotation(current_rotation.m_angle, current_rotation.m_rot_x, current_rotation.m_rot_y);

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Gets shape to reference.
        /// </summary>
        public string Get_Ref_Id() { return (m_ref_id); }

        /// <summary>
        /// Sets shape to reference
        /// </summary>
        /// <param name="val">Id of shape.</param>
        public void Set_Ref_Id(string val)
        {
            m_ref_id = val;
        }

        /// <summary>
        /// Adds the xlink reference after the base attributes, then the transform attributes, so
        /// the element carries the translation and rotation set by Generate_SVG_Source.
        /// </summary>
        internal override int Format_SVG_Attributes(ref string format_str, bool omit_name = false, bool omit_id = false,
            bool omit_class = false, CSVGStyle parent_style = null)
        {
            int status = base.Format_SVG_Attributes(ref format_str, omit_name, omit_id, omit_class, parent_style);  // call base class first
            if (status != Constants.NO_ERROR)
            {
                return (status);
            }

            format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_REFERENCE_XLINK, m_ref_id);
            // The transform's status becomes the overall result.
            return m_transform.Format_SVG_Attributes(ref format_str);
        }
        #endregion

        public override List<string> Get_All_Classes()
        {
            // Only this shape's own class is reported; the referenced shape is not looked up.
            return new List<string>() { this.m_class };
        }

        /// <summary>
        ///Errors private to this file.
        ///CSVGR - CSVGReference prefix.
        /// </summary>
        static internal class Errors
        {
            // Multiplatform i/o specific errors
            public static int CSVGRRMPF_OBJECT_NULL_0 { get { return (Constants.CSVGReference_Error_Base + 1); } }
            /// <summary>
            /// Codes are CSVGReference_Error_Base plus an offset starting at 1; a null reader in
            /// Read_MultiPlatform_File gets base plus 1.
            /// </summary>
            public static int CSVGRRMPF_FILE_READ_ERROR { get { return (Constants.CSVGReference_Error_Base + 2); } }


            // SVG generation errors
            public static int CSVGRFSVGAT_BUFFER_OVERFLOW { get { return (Constants.CSVGReference_Error_Base + 3); } }
            public static int CSVGRGSVGS_BUFFER_OVERFLOW { get { return (Constants.CSVGReference_Error_Base + 4); } }
        }
    }
}
