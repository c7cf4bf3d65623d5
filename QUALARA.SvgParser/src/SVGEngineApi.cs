using System;
using System.IO;
using System.Text;

namespace QUALARA.SvgParser
{
    /// <summary>
    /// Facade over SvgUtilsApi. Every call goes to the single instance held here, so settings made
    /// through the Set_* and Init_* methods apply to every later export made through this object.
    /// </summary>
    public class SvgEngineApi
    {
        /// <summary>
        /// Created with the facade and cleared by Dispose. After Dispose, every method on this
        /// class throws NullReferenceException.
        /// </summary>
        private SvgUtilsApi api = new SvgUtilsApi();

        public bool Has_SVG_Info()
        {
            return this.api.Has_SVG_Info();
        }

        public bool Has_QUALARA_Photos()
        {
            return this.api.Has_QUALARA_Photos();
        }

        public void Set_BuildType(QUALARABuildType bt)
        {
            this.api.Set_BuildType(bt);
        }

        public void Set_Include_Footer(bool include_footer)
        {
            this.api.Set_Include_Footer(include_footer);
        }

        public void Set_Include_Header(bool include_header)
        {
            this.api.Set_Include_Header(include_header);
        }

        public void Set_Print_Mode(bool in_print_mode)
        {
            this.api.Set_Print_Mode(in_print_mode);
        }

        /*
         * Default values for SVG generation. This function is to be called only once per application
         * session
         *
         * returns one of the ERROR CODES
         */
        public int Init_Default_Values(
            DBRegion region,
            QUALARALocale locale,
            QUALARAMode qualara_mode,
            bool inline_svg,
            string photo_path
        )
        {
            // Null and "" are both rejected here before the inner API is reached, so it never sees
            // an empty photo path. Unlike the twelve-argument overload, this one passes the path
            // on without adding a trailing separator.
            if ((string.IsNullOrEmpty(photo_path)))
            {
                return Errors.IDV1_INVALID_PHOTO_PATH_LENGTH; //ERROR CODE IDV1_INVALID_PHOTO_PATH_LENGTH        
            }

            // This calls a different inner overload from the other two. The three string-or-bool
            // arguments after photo_path are fixed: an empty footer logo path, an empty string,
            // and false for the rest.
            return this.api.Init_Default_Values(
                region,
                locale,
                qualara_mode,
                inline_svg,
                photo_path,
                "" //fp photo file path
                , "",
                false,
                false,
                false
            );
        }

        /*
         * Default values for SVG generation. This function is to be called only once per application
         * session
         *
         * @photo_path - full path to the QUALARA photo file.
         * @footer_logo - full path to logo image file to be includes in the footer
         *
         * returns one of the ERROR CODES
         */
        public int Init_Default_Values(
            DBRegion region,
            QUALARALocale locale,
            QUALARAMode qualara_mode,
            string photo_path,
            string footer_logo
        )
        {
            // Same empty-path guard as the first overload. Here too the path is forwarded
            // unchanged, without a trailing separator.
            if ((string.IsNullOrEmpty(photo_path)))
            {
                return Errors.IDV1_INVALID_PHOTO_PATH_LENGTH; //ERROR CODE IDV1_INVALID_PHOTO_PATH_LENGTH        
            }

            // Fixes every display flag: full SVG, footer on, inline SVG on, and header, edit mode,
            // print mode, fire spots and inline images off. Use the twelve-argument overload to
            // choose these.
            return this.api.Init_Default_Values(
                region,
                locale,
                qualara_mode,
                photo_path,
                footer_logo, //fp photo file path
                true, //Full svg with footer, title-bar and buttons
                false,//qualara header
                true,//qualara footer
                true,//inline svg in pdf
                false,//edit-mode
                false,//print mode
                false,//fire-spots visible initially
                false//inline images
            );


        }

        /*
         * Default values for SVG generation. This function is to be called only once per application
         * session
         *
         * @photo_path - full path to the QUALARA photo file.
         * @footer_logo - full path to logo image file to be includes in the footer
         *
         * returns one of the ERROR CODES
         */
        public int Init_Default_Values(
            DBRegion region,
            QUALARALocale locale,
            QUALARAMode qualara_mode,
            string photo_path,
            string footer_logo,//fp photo logo path
            bool is_full_svg,
            bool include_qualara_header,//include qualara header in svg
            bool include_qualara_footer,//include qualara footer in svg
            bool inline_svg,
            bool edit_mode,
            bool print_mode,
            bool inline_images
        )
        {
            // Null or "" returns 50007 before the path is normalised below.
            if ((string.IsNullOrEmpty(photo_path)))
            {
                return Errors.IDV1_INVALID_PHOTO_PATH_LENGTH; //ERROR CODE IDV1_INVALID_PHOTO_PATH_LENGTH        
            }

            // Makes sure the path ends with the platform separator, so the inner API can append a
            // file name directly. For example "photos" becomes "photos/" on Unix and "photos\" on
            // Windows; a path that already ends with it is left as is.
            if (!photo_path.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                photo_path = photo_path + Path.DirectorySeparatorChar;
            }
            // The fire-spot and hydrogen-storage flag cannot be set from this facade and is always
            // passed as false.
            return this.api.Init_Default_Values(
                region,
                locale,
                qualara_mode,
                photo_path,
                footer_logo,//fp photo logo path
                is_full_svg,
                include_qualara_header,
                include_qualara_footer,
                inline_svg,
                edit_mode,
                print_mode,
                false,//fire-spots and hydrogen storage is visible
                inline_images
            );
        }

        /**
         * Set vehicle specific file info. This function is to be called once before each
         * SVG generation.
         *
         *
         * returns one of the ERROR CODES
         */
        public int Set_Vehicle_File_Info(
            string qualara_rec_id,
            string qualara_file_nr,
            string qualara_file_version,
            string db_version
        )
        {
            // The last inner argument is always an empty string from this facade.
            return this.api.Set_Vehicle_File_Info(
                    qualara_rec_id,
                    qualara_file_nr,
                    qualara_file_version,
                    db_version,
                    ""
                );
        }

        /**
         * Set vehicle specific registration info. This function is to be called once before each
         * SVG generation.
         *
         * Returns VALUE_ARG_NOT_INITIALIZED_EXCEPTION when called before Init_Default_Values()
         *                                        
         */
        public int Set_Vehicle_Registration_Info(
            string reg_nr,
            string fuel_type,
            string weight,
            bool up_to_date
        )
        {
            return this.api.Set_Vehicle_Registration_Info(reg_nr, fuel_type, weight, up_to_date);
        }


        /*
         * Set QUALARA specific fuel type
         * 
         * */
        public void Set_Fuel_Type(string qualaraFt)
        {
            this.api.Set_QUALARA_FuelType(qualaraFt);
        }

        /*
         * Initialize aving of language specific texts displayed in the QUALARA svs interface.
         *
         * One this is called, the generated SVG's will use all the language specific strings given here
         *
         * returns zero on success. Nonzero on failure.
         * A failure this function is called, a  "magic" ISI string will be displayed on the standard
         * text and option text.
         *
         * parameters starting with std_text are strings that will be shown on the standard info text area in the QUALARA svg
         * parameters starting with option_text are strings that will be shown on the special (or option) info text area in the QUALARA svg
         * parameters starting with show_roof_btn_cap and hide_roof_btn_cap represent the open/close roof button captions
         * parameters starting with show_side_btn_cap and hide_side_btn_cap represent the open/close side button captions
         * parameters starting with show_deac_btn_cap and hide_deac_btn_cap represent the open/close deac button captions
         * parameters starting with show_info_btn_cap and hide_info_btn_cap represent the open/close info button captions
         * parameters starting with show_fire_btn_cap and hide_fire_btn_cap represent the open/close power off buscaptification button captions
         * parameters starting with show_water_btn_cap and hide_water_btn_cap represent the open/close water button captions
         * parameters starting with show_lgnd_btn_cap and hide_lgnd_btn_cap represent the open/close legend button captions
         * parameters starting with lp_cap, ft_cap, vin_cap, weight_cap and mode_cap represent the text in reg box caption button for registration plate, fuel-type, vin, weight, mode caption
         *
         * */
        public int Parse_Language_Specific_Interface_Strings(
            string std_text,
            string option_text,
            string show_roof_btn_cap,
            string hide_roof_btn_cap,
            string show_side_btn_cap,
            string hide_side_btn_cap,
            string show_seat_btn_cap,
            string hide_seat_btn_cap,
            string show_deac_btn_cap,
            string hide_deac_btn_cap,
            string show_info_btn_cap,
            string hide_info_btn_cap,
            string show_fire_btn_cap,
            string hide_fire_btn_cap,
            string show_water_btn_cap,
            string hide_water_btn_cap,
            string show_lgnd_btn_cap,
            string hide_lgnd_btn_cap,
            string show_recovery_btn_cap,
            string hide_recovery_btn_cap,
            string lp_cap,
            string ft_cap,
            string vin_cap,
            string weight_cap
        )
        {
            return api.Parse_Language_Specific_Interface_Strings(
                    std_text,
                    option_text,
                    show_roof_btn_cap,
                    hide_roof_btn_cap,
                    show_side_btn_cap,
                    hide_side_btn_cap,
                    show_seat_btn_cap,
                    hide_seat_btn_cap,
                    show_deac_btn_cap,
                    hide_deac_btn_cap,
                    show_info_btn_cap,
                    hide_info_btn_cap,
                    show_fire_btn_cap,
                    hide_fire_btn_cap,
                    show_water_btn_cap,
                    hide_water_btn_cap,
                    show_lgnd_btn_cap,
                    hide_lgnd_btn_cap,
                    show_recovery_btn_cap,
                    hide_recovery_btn_cap,
                    lp_cap,
                    ft_cap,
                    vin_cap,
                    weight_cap
                );
        }

        /*
         *Read and parse a multi platform file.
         @file_path - Full path to file
         Returns 0 on success
         */
        public int Read_MP_File(String file_path, bool translate = true)
        {
            // Null and "" return RMPFFA_FILE_NAME_INVALID (50001) without touching the inner API.
            // Any other path is passed on as given. The translate argument defaults to true.
            if (string.IsNullOrEmpty(file_path))
            {
                return Errors.RMPFFA_FILE_NAME_INVALID;
            }
            return this.api.Read_MultiPlatform_File(file_path, translate);
        }

        /*
         * Export QUALARA Photo data as a file. After a call to this function, successive calls to
         * Get_QUALARA_Photo_Buffer_Size() will return the size of the written file on the given path.
         *
         * file_path - folder of the photo files; each file is named by its photo's reference id
         *
         * Return 0 on success else an error value
         * STATIC INITIALIZATION ERRORS
         *
         * returns: T_VALUE_ARG_NOT_INITIALIZED_EXCEPTION
         *
         */
        public int Export_QUALARA_Photo_File_Data(string file_path)
        {
            return this.api.Export_QUALARA_Photo_File_Data(file_path);
        }

        /**
         * Remove QUALARA Photo data file.
         *
         * file_path - folder of the photo files; each file is named by its photo's reference id
         *
         * Return 0 on success else an error value
         * STATIC INITIALIZATION ERRORS
         *
         * returns: T_VALUE_ARG_NOT_INITIALIZED_EXCEPTION
         *
         */
        public int Remove_QUALARA_Photo_File_Data(string file_path)
        {
            // Null and "" return RCRSPFD_INVALID_FILE_PATH_LENGTH (50010) before the path is
            // touched.
            if ((string.IsNullOrEmpty(file_path)))
            {
                return Errors.RCRSPFD_INVALID_FILE_PATH_LENGTH;
            }

            // Adds a trailing platform separator in the same way as the twelve-argument
            // Init_Default_Values.
            if (!file_path.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                file_path = file_path + Path.DirectorySeparatorChar;
            }
            return this.api.Remove_QUALARA_Photo_File_Data(file_path);
        }

        /*
         * Export SVG data as a buffer. After a call to this function, successive calls to
         * Get_SVG_Buffer_Size() and Get_SVG_Buffer_Data() will return the appropriate valu
         *
         * the_components - string that lists the attribute src values of all the uses to be
         *                  included. Each component is id of use of the attribute to be
         *                  included, separated with commas ",". Passing null includes all
         *                  components
         *
         *
         * the_title - string that lists the desired title of the svg view. Pass null if no title to be added
         * the_desc - string that lists the desired title of the svg view. Pass null if no title to be added
         *
         * returns zero on success. Or non zero (like some error or those java exceptions) on failure.
         * DYNAMIC USE ERRORS
         *
         * returns: T_VALUE_ARG_NOT_SET_EXCEPTION
         *
         */
        public int Export_SVG_Buffer(
            ref string svg_buf,
            double vp_width,
            double vp_height,
            double vb_width,
            double vb_height,
            string the_components,
            string the_title,
            string the_desc
        )
        {
            // BUFFER_SIZE is only the initial capacity, 2097151 characters. A StringBuilder grows
            // past it if the SVG is larger, so it does not limit the output size.
            StringBuilder ptBuf = new StringBuilder(BUFFER_SIZE);

            int result = this.api.Export_SVG_Buffer(
                ptBuf,
                vp_width,
                vp_height,
                vb_width,
                vb_height,
                the_components,
                the_title,
                the_desc
            );

            // The result is stored before it is checked, so Get_Last_Error returns this call's
            // code on failure as well as on success.
            this.api.Set_Last_Error(result);

            // On a nonzero result svg_buf keeps whatever the caller passed in. Callers must check
            // the return value before using it.
            if (0 != result)
            {
                return result;
            }

            int length = ptBuf.Length;

            // The ref string is only replaced on success, with the full builder contents.
            svg_buf = ptBuf.ToString();

            return result;
        }

        /**
        * Export FO data as a buffer. After a call to this function, successive calls to
        * Get_FO_Buffer_Size() and Get_FO_Buffer_Data() will return the appropriate valu
        *
        * fo_buf - Pointer to a buffer
        * svg_file - the full path to an svg file that will be included in the body. If sg_file is
        *            null, no SVG image will be included in the PDF.
        * pdf_pwd - PDF password. An empty string for no password
        *
        * returns zero on success. Or non zero (like some error or those java exceptions) on failure.
        * DYNAMIC USE ERRORS
        *
        * returns: T_VALUE_ARG_NOT_SET_EXCEPTION
        *
        */
        public int Export_FO_Buffer(
            ref string fo_buf,
            string svg_file,
            string pdf_pwd
        )
        {
            // Same growable initial capacity as the SVG export.
            StringBuilder ptBuf = new StringBuilder(BUFFER_SIZE);

            // Unlike Export_SVG_Buffer, this result is not passed to Set_Last_Error, so
            // Get_Last_Error does not reflect FO export failures.
            int result = this.api.Export_FO_Buffer(ptBuf, svg_file, pdf_pwd);

            // On failure fo_buf is left as the caller passed it.
            if (0 != result)
            {
                return result;
            }

            int length = ptBuf.Length;

            fo_buf = ptBuf.ToString();

            return result;
        }

        /**
        * Initialize language specific strings for the linked pdf and pdf.
        * When this is called will use all the language specific strings given here.
        *
        * returns zero on success. Nonzero on failure.
        *
        * If this function fails with error code 666  a  "magic" ISI string will be displayed on the specific text strinbg in the generated pdf.
        *
        * The first 9 parameters is the htmltext for the specific links that the user should see in the pdf.
        *
        */
        public int Parse_Language_Specific_PDF_Strings(
            string std_txt_airbag,
            string std_txt_beltpret,
            string std_txt_elec,
            string std_txt_glazing,
            string std_txt_hvelec,
            string std_txt_misc,
            string std_txt_reinf,
            string std_txt_hydrogen,
            string std_txt_airco,
            string linked_pdf_cleanup_string
       )
        {
            return api.Parse_Language_Specific_PDF_Strings(
                std_txt_airbag,
                std_txt_beltpret,
                std_txt_elec,
                std_txt_glazing,
                std_txt_hvelec,
                std_txt_misc,
                std_txt_reinf,
                std_txt_hydrogen,
                std_txt_airco,
                linked_pdf_cleanup_string
            );
        }

        public void Set_Use_Dark_Mode(bool use_dark_mode)
        {
            this.api.Set_Use_Dark_Mode(use_dark_mode);
        }

        /// <summary>
        /// Only drops the reference to the inner API. Any later call on this instance,
        /// Get_Last_Error included, throws NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            this.api = null;
        }

        /// <summary>
        /// 2^21 - 1 characters, used as the starting capacity of the export builders.
        /// </summary>
        private const int BUFFER_SIZE = 2097151;

        public int Get_Last_Error()
        {
            return this.api.Get_Last_Error();
        }

        public long Get_QUALARA_Photo_Buffer_Size()
        {
            return this.api.Get_QUALARA_Photo_Buffer_Size();
        }

        public void Set_SVG_Text_Factory(ISvgTextFactory svg_text_factory)
        {
            this.api.Set_SVG_Text_Factory(svg_text_factory);
        }

        /// <summary>
        /// Error codes that this facade returns itself, in the range 50001 to 50010. Callers
        /// compare against these numbers, so existing values must not change. New codes need unused
        /// numbers so they cannot be confused with codes passed through from the inner API.
        /// </summary>
        public static class Errors
        {
            /// <summary>
            /// Returned by Read_MP_File for a null or empty path.
            /// </summary>
            public static int RMPFFA_FILE_NAME_INVALID
            {
                get
                {
                    return 50001;
                }
            }

            public static int ESVGB_CREATE_MEM_BUF_EXCEPTION
            {
                get
                {
                    return 50002;
                }
            }

            public static int ESVGB_EXPORT_SVG_BUFFER_EXCEPTION
            {
                get
                {
                    return 50003;
                }
            }

            public static int WCTUTF8_FAILED_TO_CONVERT_TO_UTF8
            {
                get
                {
                    return 50004;
                }
            }
            public static int UTF8TWC_CREATE_WCHAR_BUFFER_MEM_EXCEPTION
            {
                get
                {
                    return 50005;
                }
            }

            public static int UTF8TWC_FAILED_TO_CONVERT_TO_WCHAR
            {
                get
                {
                    return 50006;
                }
            }

            /// <summary>
            /// Returned by all three Init_Default_Values overloads for a null or empty photo path.
            /// </summary>
            public static int IDV1_INVALID_PHOTO_PATH_LENGTH
            {
                get
                {
                    return 50007;
                }
            }

            public static int IDV2_INVALID_PHOTO_PATH_LENGTH
            {
                get
                {
                    return 50008;
                }
            }

            public static int ECRSPFD_INVALID_FILE_PATH_LENGTH
            {
                get
                {
                    return 50009;
                }
            }

            /// <summary>
            /// Returned by Remove_QUALARA_Photo_File_Data for a null or empty path.
            /// </summary>
            public static int RCRSPFD_INVALID_FILE_PATH_LENGTH
            {
                get
                {
                    return 50010;
                }
            }
        }

        /*
         * Get the XML for some default interface elements
         * 
         * */
        public int Get_Component_List(System.Collections.Generic.List<string> allComponents, System.Collections.Generic.List<string> filteredComponents)
        {
            // The filtered list is filled first. The full list is only filled if that step returns
            // Constants.NO_ERROR, so on failure allComponents is left untouched and the first
            // error code is returned.
            int resultFilt = this.Get_SVG_Graphics().MainGroup.Get_Attribute_Component_List(filteredComponents);
            // Holds the filter result, so a failure in the first step is what the method returns.
            int resultAll = resultFilt;
            if (resultFilt == Constants.NO_ERROR)
            {
                resultAll = this.Get_SVG_Graphics().MainGroup.Get_All_Attribute_Windows(allComponents);
            }
            return resultAll;
        }

        //Provide access to the internal structures
        public CSVGGraphics Get_SVG_Graphics()
        {
            // Returns the inner graphics structure directly. Changes made to it affect later
            // exports from this instance.
            return this.api.Get_SVG_Graphics();
        }
    }
}
