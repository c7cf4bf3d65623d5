using System;


namespace QUALARA.SvgParser
{
    /// <summary>
    /// Turns a file into a data link string and reports failures as numeric codes instead of
    /// exceptions.
    /// </summary>
    static class CInlineResourceService
    {
        public static class Errors{

            /// <summary>
            /// File was processed into base64 but buffer output is empty
            /// </summary>
            public static int CISVG_EMPTY_FILE_OUTPUT 
            {
                get 
                {
                    return Constants.CInlineResourceService_Error_Base + 1;
                }
            }

            /// <summary>
            /// Empty string received - "base64String" is null or empty
            /// </summary>
            public static int CISVG_EMPTY_BASE64_STRING
            {
                get
                {
                    return Constants.CInlineResourceService_Error_Base + 2;
                }
            }

            /// <summary>
            /// Path provide as input is not valid or file does not exist 
            /// </summary>
            public static int CISVG_FILE_NOT_FOUND
            {
                get
                {
                    return Constants.CInlineResourceService_Error_Base + 3;
                }
            }


            /// <summary>
            /// Invalid parameters provided as input (e.g. null parameter or not valid path);
            /// </summary>
            public static int CISVG_INVALID_PARAMETERS
            {
                get
                {
                    return Constants.CInlineResourceService_Error_Base + 4;
                }
            }


            /// <summary>
            /// Can not read file
            /// </summary>
            public static int CISVG_COULD_NO_READ_FILE
            {
                get
                {
                    return Constants.CInlineResourceService_Error_Base + 5;
                }
            }


        }


        /// <summary>
        /// Reads the file and formats its content as a base64 inline SVG.
        /// On failure format_result stays null and an error code is returned.
        /// 
        /// "data:image/svg+xml;base64,{0}"
        /// </summary>
        /// <param name="file_path"></param>
        /// <returns></returns>
        public static int Create_Inline_SVG(string file_path, out string format_result)
        {
            // Set before any early return so every failure path leaves format_result null.
            format_result = null;


            byte[] buffer ;
            try
            {
                buffer = System.IO.File.ReadAllBytes(file_path);
            }
            catch (Exception ex)
            {

                // Missing file or folder maps to not found, a bad or too-long path maps to invalid
                // parameters, and any other read failure maps to could-not-read.
                if (ex is System.IO.DirectoryNotFoundException || 
                    ex is System.IO.FileNotFoundException)
                {
                    return Errors.CISVG_FILE_NOT_FOUND;
                }
                else if (ex is ArgumentException ||
                         ex is System.IO.PathTooLongException)
                {
                    return Errors.CISVG_INVALID_PARAMETERS;
                }
                else 
                {
                    return Errors.CISVG_COULD_NO_READ_FILE;
                }
            }

            // An empty file gives an empty base64 payload here and still returns NO_ERROR.
            format_result = string.Format(Constants.IDS_DATA_IMAGE_SVG_XML_BASE64, System.Convert.ToBase64String(buffer));

            return Constants.NO_ERROR;
        }
    }
}
