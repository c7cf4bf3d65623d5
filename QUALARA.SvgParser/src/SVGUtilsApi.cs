/*
 * Wraps one CSVGGraphics instance behind an error-code API. Callers configure it, load a
 * multi-platform binary file into it, then export SVG text, FO text or photo data from it. Each
 * public method forwards to that shared instance, so settings made by the Init_Default_Values
 * overloads, the caption and vehicle setters and Set_BuildType carry into later exports. Methods
 * return integer codes: Constants.NO_ERROR means success, and failures come either from
 * CSVGGraphics or from the nested Errors table. Set_BuildType should run before the longer
 * Init_Default_Values overload, because that overload reads the build type to choose a button
 * color.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using System.Xml.Schema;


namespace QUALARA.SvgParser
{
    public class SvgUtilsApi
    {
       
        /// <summary>
        /// The single graphics model that every method reads or changes. It is created once in the
        /// constructor and never replaced, so all calls on one SvgUtilsApi share its state.
        /// </summary>
        private CSVGGraphics m_svg_graphics;
        /// <summary>
        /// Holds whatever Set_Last_Error last stored and starts at Constants.NO_ERROR.
        /// </summary>
        private int m_last_error;

        public SvgUtilsApi()
        {
            m_svg_graphics = new CSVGGraphics();
            m_last_error = Constants.NO_ERROR;
        }

        /// <summary>
        /// Shorter setup overload that always produces a partial document. Complete SVG, the
        /// QUALARA header and the QUALARA footer are all switched off whatever the arguments, while
        /// the text strings and the edit, print and inline modes come from the caller.
        /// </summary>
        public int Init_Default_Values(DBRegion region, QUALARALocale locale, QUALARAMode qualara_mode, bool inline_svg, string photo_path, 
            string std_text_string = "", string option_text_string = "", bool edit_mode = false, bool print_mode = false, bool mpf_loaded=false)
        {
            int err = Constants.NO_ERROR;

            // When mpf_loaded is true, the model's default initialisation is not run, so the state
            // already on m_svg_graphics is left as it is before the settings below are applied.
            if (!mpf_loaded)
            {
                if ((err = m_svg_graphics.Init_Default_Values()) != Constants.NO_ERROR)
                {
                    return (err);
                }
            }

            // A region error stops setup here, so none of the later settings are applied and the
            // model keeps its previous values for them.
            if ((err = m_svg_graphics.Set_DB_Region(region)) != Constants.NO_ERROR)
            {
                return (err);
            }

            m_svg_graphics.Set_Complete_SVG(false);
            m_svg_graphics.Set_QUALARA_Locale(locale);
            m_svg_graphics.Set_QUALARA_Mode(qualara_mode);
            m_svg_graphics.Set_Inline_SVG(inline_svg);


            m_svg_graphics.Set_Edit_Mode(edit_mode);

            m_svg_graphics.Set_Print_Mode(print_mode);

            m_svg_graphics.Set_Photo_Path(photo_path);

            m_svg_graphics.Set_Standard_String(std_text_string);

            m_svg_graphics.Set_Option_String(option_text_string);

            m_svg_graphics.Set_Include_QUALARA_Header(false);

            m_svg_graphics.Set_Include_QUALARA_Footer(false);

            return (Constants.NO_ERROR);
        }

        /// <summary>
        /// Fuller setup overload for complete documents. By default it builds a complete SVG with a
        /// footer but no header, uses inline SVG and records the given footer logo file name.
        /// </summary>
        public int Init_Default_Values(DBRegion region, QUALARALocale locale, QUALARAMode qualara_mode, string photo_path, string footer_logo = "qualara_footer_logo.svg", bool is_full_svg = true, bool include_qualara_header = false, 
            bool include_qualara_footer = true, bool inline_svg = true, bool edit_mode = false, bool print_mode = false, bool mpf_loaded = false, bool inline_images = false)
        {
            int err = Constants.NO_ERROR;

            if (!mpf_loaded)
            {
                err = m_svg_graphics.Init_Default_Values();
            }

            // err is still NO_ERROR when the default initialisation was skipped, so this check
            // fails only on an error returned by that initialisation.
            if (err != Constants.NO_ERROR)
            {
                return (err);
            }

            if ((err = m_svg_graphics.Set_DB_Region(region)) != Constants.NO_ERROR)
            {
                return (err);
            }

            m_svg_graphics.Set_QUALARA_Locale(locale);
            m_svg_graphics.Set_QUALARA_Mode(qualara_mode);
            m_svg_graphics.Set_Inline_SVG(inline_svg);
            m_svg_graphics.Set_Inline_Images(inline_images);


            m_svg_graphics.Set_Photo_Path(photo_path);
            m_svg_graphics.Set_Footer_Logo(footer_logo);

            m_svg_graphics.Set_Complete_SVG(is_full_svg);

            m_svg_graphics.Set_Include_QUALARA_Header(include_qualara_header);
            m_svg_graphics.Set_Include_QUALARA_Footer(include_qualara_footer);

            m_svg_graphics.Set_Inline_Images(inline_images);
            m_svg_graphics.Set_Inline_SVG(inline_svg);

            // The build type is read from the model, so it must be set before this call to have an
            // effect. Only an OEM build with include_qualara_header true and
            // include_qualara_footer false switches to the older button-on color; every other
            // combination keeps the model's current color.
            if (m_svg_graphics.Get_BuildType() == QUALARABuildType.BT_OEM)
            {
                if (include_qualara_header && !include_qualara_footer)
                {
                    m_svg_graphics.Set_Button_On_Color(Constants.IDS_SVG_BUTTON_ON_COLOR_OLD);
                }
            }

            m_svg_graphics.Set_Edit_Mode(edit_mode);
            m_svg_graphics.Set_Print_Mode(print_mode);

            return (Constants.NO_ERROR);
        }

        /// <summary>
        /// Values outside the QUALARABuildType members fall back to BT_OEM. For example,
        /// (QUALARABuildType)7 is stored as BT_OEM, while BT_AGA (2) is stored as given.
        /// </summary>
        public void Set_BuildType(QUALARABuildType bt)
        {
            if (!Enum.IsDefined(typeof(QUALARABuildType), bt))
            {
                m_svg_graphics.Set_BuildType(QUALARABuildType.BT_OEM);
                return;
            }

            m_svg_graphics.Set_BuildType( bt);
        }

        public QUALARABuildType Get_BuildType()
        {
            return (m_svg_graphics.Get_BuildType());
        }

        public void Reset_QUALARAHeader()
        {
            m_svg_graphics.Set_Include_QUALARA_Header(false);
        }

        public void Set_Include_Footer(bool include_footer)
        {
            m_svg_graphics.Set_Include_QUALARA_Footer(include_footer);
        }

        public void Set_Include_Header(bool include_header)
        {
            m_svg_graphics.Set_Include_QUALARA_Header(include_header);
        }

        public void Set_Print_Mode(bool in_print_mode)
        {
            m_svg_graphics.Set_Print_Mode(in_print_mode);
        }

        /// <summary>
        /// Stores the file identification strings and the vehicle logo path on the model without
        /// checking them, and always returns NO_ERROR.
        /// </summary>
        public int Set_Vehicle_File_Info(string qualara_rec_id, string qualara_file_nr, string qualara_file_version, string db_version, string veh_logo_path = "")
        {
            m_svg_graphics.Set_QUALARA_RecID(qualara_rec_id);
            m_svg_graphics.Set_QUALARA_File_Nr(qualara_file_nr);
            m_svg_graphics.Set_QUALARA_File_Version(qualara_file_version);
            m_svg_graphics.Set_DB_Version(db_version);
            m_svg_graphics.Set_Vehicle_Logo(veh_logo_path);

            return (Constants.NO_ERROR);
        }

        /// <summary>
        /// Stores the registration details unchecked and always returns NO_ERROR. The weight is
        /// kept on the model but is not among the values Get_Vehicle_Registration_Info returns.
        /// </summary>
        public int Set_Vehicle_Registration_Info(string reg_nr, string fuel_type, string weight, bool up_to_date = true)
        {
            m_svg_graphics.Set_Vehicle_Reg_Nr(reg_nr);
            m_svg_graphics.Set_Vehicle_Fuel_Type(fuel_type);
            m_svg_graphics.Set_Vehicle_Weight(weight);
            m_svg_graphics.Set_UpToDateFlag(up_to_date);

            return (Constants.NO_ERROR);
        }

        /// <summary>
        /// Reads back the registration number, fuel type and up-to-date flag from the model and
        /// always returns NO_ERROR.
        /// </summary>
        public int Get_Vehicle_Registration_Info(out string reg_nr, out string fuel_type, out bool up_to_date)
        {
            reg_nr = m_svg_graphics.Get_Vehicle_Reg_Nr();
            fuel_type = m_svg_graphics.Get_Vehicle_Fuel_Type();
            up_to_date = m_svg_graphics.Get_UpToDateFlag();

            return (Constants.NO_ERROR);
        }

        public void Set_QUALARA_FuelType(string qualara_ft)
        {
            m_svg_graphics.Set_QUALARA_FuelType(qualara_ft);
        }

        /// <summary>
        /// Stores the standard and option strings and each show/hide button caption on the model.
        /// The four data-field captions fall back to English labels when they are not passed.
        /// Always returns NO_ERROR.
        /// </summary>
        public int Parse_Language_Specific_Interface_Strings(
            string std_text_string,
            string option_text_string,
            string show_roof_button_caption,
            string hide_roof_button_caption,
            string show_side_button_caption,
            string hide_side_button_caption,
            string show_seat_button_caption,
            string hide_seat_button_caption,
            string show_deac_button_caption,
            string hide_deac_button_caption,
            string show_info_button_caption,
            string hide_info_button_caption,
            string show_fire_button_caption,
            string hide_fire_button_caption,
            string show_water_button_caption,
            string hide_water_button_caption,
            string show_lgnd_button_caption,
            string hide_lgnd_button_caption,
            string show_recovery_button_caption,
            string hide_recovery_button_caption,
            string license_plate_caption = "License plate:",
            string fuel_type_caption = "Fuel type:",
            string vin_caption = "VIN:",
            string weight_caption = "Weight:")
        {
            m_svg_graphics.Set_Standard_String(std_text_string);

            m_svg_graphics.Set_Option_String(option_text_string);

            m_svg_graphics.Set_Hide_Roof_Button_Caption(hide_roof_button_caption);

            m_svg_graphics.Set_Show_Roof_Button_Caption(show_roof_button_caption);

            m_svg_graphics.Set_Hide_Side_Button_Caption(hide_side_button_caption);

            m_svg_graphics.Set_Show_Side_Button_Caption(show_side_button_caption);

            m_svg_graphics.Set_Hide_Seat_Button_Caption(hide_seat_button_caption);

            m_svg_graphics.Set_Show_Seat_Button_Caption(show_seat_button_caption);

            m_svg_graphics.Set_Hide_Deac_Button_Caption(hide_deac_button_caption);

            m_svg_graphics.Set_Show_Deac_Button_Caption(show_deac_button_caption);

            m_svg_graphics.Set_Hide_Info_Button_Caption(hide_info_button_caption);

            m_svg_graphics.Set_Show_Info_Button_Caption(show_info_button_caption);

            m_svg_graphics.Set_Hide_Fire_Button_Caption(hide_fire_button_caption);

            m_svg_graphics.Set_Show_Fire_Button_Caption(show_fire_button_caption);

            m_svg_graphics.Set_Hide_Water_Button_Caption(hide_water_button_caption);

            m_svg_graphics.Set_Show_Water_Button_Caption(show_water_button_caption);

            m_svg_graphics.Set_Hide_Recovery_Button_Caption(hide_recovery_button_caption);

            m_svg_graphics.Set_Show_Recovery_Button_Caption(show_recovery_button_caption);

            m_svg_graphics.Set_Hide_Lgnd_Button_Caption(hide_lgnd_button_caption);

            m_svg_graphics.Set_Show_Lgnd_Button_Caption(show_lgnd_button_caption);

            m_svg_graphics.Set_License_Plate_Caption(license_plate_caption);

            m_svg_graphics.Set_Fuel_Type_Caption(fuel_type_caption);

            m_svg_graphics.Set_VIN_Code_Caption(vin_caption);

            m_svg_graphics.Set_Weight_Caption(weight_caption);

            return (Constants.NO_ERROR);
        }

        /// <summary>
        /// Gives code in the same assembly the shared model itself, so any change made through it
        /// is seen by every later call on this object.
        /// </summary>
        internal CSVGGraphics Get_SVG_Graphics()
        {
            return (m_svg_graphics);
        }

        /// <summary>
        /// Reports false only when the main group has no groups and its definition also has no
        /// symbols; a single entry in either map is enough to return true.
        /// </summary>
        public bool Has_SVG_Info()
        {
            if (m_svg_graphics.Get_Main_Group().Get_Group_Map().Count == 0 && 
                m_svg_graphics.Get_Main_Group().Get_SVG_Definition().Get_Symbol_Map().Count == 0)
            {
                return (false);
            }

            return (true);
        }

        public int Read_MultiPlatform_File(string file_name, bool translate)
        {
            Stream stream;

            // Any exception while opening the file, for example a missing file or a denied path,
            // is reported as the read error code.
            try
            {
                stream = File.OpenRead(file_name);
            }
            catch (Exception)
            {
                return (Errors.SVGUARMPF_FILE_READ_ERROR);
            }

            using (stream)
            {
                // Seeking to the end gives the file size in bytes. After reading, this size is
                // compared with the stream position to detect bytes the model did not consume.
                stream.Seek(0, SeekOrigin.End);
                long file_size = stream.Position;
                stream.Seek(0, SeekOrigin.Begin);

                int err = Constants.NO_ERROR;

                try
                {
                    using (BinaryReader infile = new BinaryReader(stream))
                    {
                        // An error code from this read is returned as it is. Otherwise success is
                        // judged by whether the stream ended exactly at the file size.
                        if ((err = m_svg_graphics.Read_MultiPlatform_File(infile, translate)) != Constants.NO_ERROR)
                        {
                            return (err);
                        }

                        // For example, a 1000-byte file whose content the model finishes after 996
                        // bytes leaves the position at 996 and is rejected, even though the model
                        // read itself succeeded.
                        if (stream.Position != file_size)
                        {
                            return (Errors.SVGUARMPF_FILE_READ_ERROR);
                        }
                    }                    
                }
                catch (Exception)
                {
                    // Exceptions raised during reading, such as reaching the end of the stream in
                    // the middle of a record, become the read error code instead of propagating.
                    return (Errors.SVGUARMPF_FILE_READ_ERROR);
                }
            }

            return (Constants.NO_ERROR);
        }

        /// <summary>
        /// Builds an SVG document into svg_buf. The title and description are set only when
        /// non-empty, and the description is not attempted if setting the title failed. Next the
        /// attribute component list is built, the visible components are chosen from
        /// the_components, and the document is generated for the given viewport and viewBox sizes.
        /// The code of the first failing step is returned.
        /// </summary>
        public int Export_SVG_Buffer(StringBuilder svg_buf, double vp_width, double vp_height, double vb_width, double vb_height,
                   string the_components, string the_title = "", string the_desc = "")
        {
            int err = 0;

            if (the_title.Length != 0)
            {
                err = m_svg_graphics.Set_SVG_Document_Title(the_title);
            }

            if (err == Constants.NO_ERROR && the_desc.Length != 0)
            {
                err = m_svg_graphics.Set_SVG_Document_Desc(the_desc);
            }

            if (err != Constants.NO_ERROR)
            {
                return (err);
            }

            if ((err = m_svg_graphics.Create_Attribute_Component_List()) != Constants.NO_ERROR)
            {
                return (err);
            }

            if ((err = m_svg_graphics.Update_Visible_QUALARA_Components(the_components)) != Constants.NO_ERROR)
            {
                return (err);
            }

            if ((err = m_svg_graphics.Generate_SVG_Document(svg_buf, vp_width, vp_height, vb_width, vb_height)) != Constants.NO_ERROR)
            {
                return (err);
            }

            // A trailing carriage return and line feed is removed, so a buffer that ends in
            // "</svg>\r\n" comes back ending in "</svg>".
            if ((svg_buf[svg_buf.Length - 2] == '\r') && (svg_buf[svg_buf.Length - 1] == '\n'))
            {
                svg_buf.Length -= 2;
            }

            return (err);
        }

        public int Parse_Language_Specific_PDF_Strings(string std_txt_airbag, string std_txt_beltpret, string std_txt_elec, string std_txt_glazing,
            string std_txt_hvelec, string std_txt_misc, string std_txt_reinf, string std_txt_hydrogen, string std_txt_airco, string linked_pdf_cleanup_string)
        {
            return (m_svg_graphics.Parse_Language_Specific_PDF_Strings(std_txt_airbag, std_txt_beltpret, std_txt_elec, std_txt_glazing,
            std_txt_hvelec, std_txt_misc, std_txt_reinf, std_txt_hydrogen, std_txt_airco, linked_pdf_cleanup_string));
        }

        /// <summary>
        /// Collects attribute properties from the model and generates the FO document only when at
        /// least one property entry exists. With none, fo_buf is left unchanged and the NO_ERROR
        /// from the properties call is returned.
        /// </summary>
        public int Export_FO_Buffer(StringBuilder fo_buf, string svg_file, string pdf_pwd)
        {
            List<SVG_ATT_PROPERTIES> attr_properties_list = new List<SVG_ATT_PROPERTIES>();

            int err = m_svg_graphics.Get_AW_Properties(attr_properties_list);

            if (err != Constants.NO_ERROR)
            {
                return (err);
            }

            if (attr_properties_list.Count > 0)
            {
                err = m_svg_graphics.Generate_FO_Document(fo_buf, svg_file, pdf_pwd, attr_properties_list);
            }

            return (err);
        }

        /// <summary>
        /// A failed count is reported as false, the same answer as zero photos.
        /// </summary>
        public bool Has_QUALARA_Photos()
        {
            int num_photos = 0;

            if (m_svg_graphics.Get_Num_QUALARA_Photos(out num_photos) != Constants.NO_ERROR)
            {
                return (false);
            }

            return (num_photos > 0);
        }

        public int Get_Num_QUALARA_Photos(out int num_photos)
        {
            return (m_svg_graphics.Get_Num_QUALARA_Photos(out num_photos));
        }

        /// <summary>
        /// Forwards to the model, which fills photo_names through its out parameter.
        /// </summary>
        public int Get_QUALARA_Photo_File_Names(out List<string> photo_names)
        {
            return (m_svg_graphics.Get_QUALARA_Photo_Names(out photo_names));
        }

        /// <summary>
        /// Null or empty paths are rejected before any file access.
        /// </summary>
        public int Remove_File_From_Disk(string file_path = "")
        {
            if (string.IsNullOrEmpty(file_path))
            {
                return (Errors.CSVGUARVFD_INVALID_PATH);
            }

            try
            {
                // File.Delete does not throw for a file that does not exist, so such a path
                // returns NO_ERROR. Exceptions it does throw, such as for an invalid path or a
                // file in use, map to the delete error code.
                File.Delete(file_path);
            }
            catch (Exception)
            {
                return (Errors.CSVGUARVFD_FILE_DELETE_ERROR);
            }

            return (Constants.NO_ERROR);
        }

        public int Export_QUALARA_Photo_File_Data(string file_path = "")
        {
            return (m_svg_graphics.Export_QUALARA_Photo_File_Data(file_path));
        }

        public int Remove_QUALARA_Photo_File_Data(string file_path = "")
        {
            return (m_svg_graphics.Remove_QUALARA_Photo_File_Data(file_path));
        }

        public int Export_QUALARA_Photo_File_Data(string photo_id, out byte[] buffer)
        {
            return (m_svg_graphics.Export_QUALARA_Photo_File_Data(photo_id, out buffer));
        }

        /// <summary>
        /// Returns the total photo buffer size reported by the model, or 0 when the count call
        /// fails, so a result of 0 covers both an error and having no photo data.
        /// </summary>
        public long Get_QUALARA_Photo_Buffer_Size()
        {
            int num_photos = 0;

            long buf_size = 0; 

            if (m_svg_graphics.Get_Num_QUALARA_Photos(out num_photos, out buf_size) != Constants.NO_ERROR)
            {
                return (0);
            }

            return (buf_size);
        }

        public void Set_Last_Error(int error)
        {
            m_last_error = error;
        }

        public int Get_Last_Error()
        {
            return (m_last_error);
        }

        public void Set_Use_Dark_Mode(bool use_dark_mode)
        {
            m_svg_graphics.Set_Use_Dark_Mode(use_dark_mode);
        }

        /// <summary>
        /// Passes the text factory to the model; ISvgTextFactory defines the lookup by id and
        /// locale that it offers.
        /// </summary>
        public void Set_SVG_Text_Factory(ISvgTextFactory svg_text_factory)
        {
            m_svg_graphics.Set_SVG_Text_Factory(svg_text_factory);
        }

        /// <summary>
        /// This API's own codes are fixed offsets from Constants.CSVGUtils_Api_Error_Base.
        /// Read_MultiPlatform_File and Remove_File_From_Disk return them directly.
        /// </summary>
        public static class Errors
        {
            public static int SVGUA_IMPORT_MPFFILE = Constants.CSVGUtils_Api_Error_Base;

            public static int CSVGUARVFD_INVALID_PATH = Constants.CSVGUtils_Api_Error_Base + 1;
            public static int SVGUARMPF_FILE_READ_ERROR = Constants.CSVGUtils_Api_Error_Base + 3;
            public static int CSVGUARVFD_FILE_DELETE_ERROR = Constants.CSVGUtils_Api_Error_Base + 4;
            public static int SVGUARMPF_FILE_CLOSE_ERROR = Constants.CSVGUtils_Api_Error_Base + 5;
        }
    }
}
