/*
 * Represents an image placed in an SVG drawing by a placement rectangle, a reference id and an
 * optional in-memory photo buffer. Its binary record extends the base reference record with the
 * four placement values and a length-prefixed byte block. The buffer can be written to a file
 * named by the reference id and later deleted, and both steps check that the file resolves inside
 * the given folder. When SVG attributes are formatted, the graphics mode chooses between a
 * relative link, a photo-path link, an embedded base64 data URI and the bare reference id.
 */
using System;
using System.IO;
using System.Globalization;

namespace QUALARA.SvgParser
{
    // Image reference class.
    public class CSVGImage : CSVGReference
    {
        public double m_left;		// The left coordinate of the image placement
        public double m_top;		// The top coordinate of the image placement
        public double m_width;		// The width of the image placement
        public double m_height;     // The height of the image placement
        /// <summary>
        /// Null and empty buffers are both treated as not loaded by Is_Loaded and Get_Buf_Size.
        /// </summary>
        public byte[] m_photo_buf { get; set; }	// If fake and fake was created internally, the buffer still exists.

        // ---- Public Functions ----
        public CSVGImage(CSVGGraphics graphics) : base(graphics)
        {
            m_left = m_top = m_width = m_height = 0.0;
            m_photo_buf = null;
            // The style owner type is read from m_type after Set_Type has run, so these two lines
            // keep this order.
            Set_Type(SVGShape.IMAGE_REF);
            m_style.Set_Owner_Type(m_type);
        }

        // ---- Internal Functions ----
        internal override int Read_MultiPlatform_File(BinaryReader infile, int schema_version, bool translate)
        {
            // Check parameters
            if (infile == null)
                return Errors.CSVGIRMPF_OBJECT_NULL;
            // Read data
            var r = base.Read_MultiPlatform_File(infile, schema_version, translate);
            // The base record comes first in the stream, so its failure stops the read before any
            // image field is consumed.
            if (r != Constants.NO_ERROR)
                return r;
            m_left = infile.ReadDouble();
            m_top = infile.ReadDouble();
            m_width = infile.ReadDouble();
            m_height = infile.ReadDouble();
            // A length prefix of zero yields an empty array rather than null; a negative length
            // returns a nonzero code without reading the bytes.
            int size = infile.ReadInt32();
            if (size < 0)
                return 999999999;
            m_photo_buf = infile.ReadBytes(size);
            return Constants.NO_ERROR;
        }

        internal override void Write_MultiPlatform_File(BinaryWriter outfile, int schema_Version)
        {
            base.Write_MultiPlatform_File(outfile, schema_Version);
            outfile.Write(m_left);
            outfile.Write(m_top);
            outfile.Write(m_width);
            outfile.Write(m_height);
            // Null and empty buffers both write a length of 0 and no bytes, so reading the record
            // back yields an empty array.
            outfile.Write(m_photo_buf?.Length ?? 0);
            if (m_photo_buf?.Length > 0)
            {
                outfile.Write(m_photo_buf);
            }
        }

        // Accessors
        internal double Get_Left() { return m_left; }
        internal void Set_Left(double val) { m_left = val; }
        internal double Get_Top() { return m_top; }
        internal void Set_Top(double val) { m_top = val; }
        internal double Get_Width() { return m_width; }
        internal void Set_Width(double val) { m_width = val; }
        internal double Get_Height() { return m_height; }
        internal void Set_Height(double val) { m_height = val; }
        internal int Get_Buf_Size() => m_photo_buf?.Length ?? 0;

        internal int Export_Photo_File_Buffer(string dest_path)
        {
            // Only do this for pictures that need to be exported and then re-imported, i.e. when they are fake.
            if (string.IsNullOrEmpty(dest_path))
                return Errors.CSVGIEPB_INCORRECT_INPUT;

            // A non-null but empty buffer still passes this check and produces a zero-byte file.
            if (m_photo_buf != null && m_ref_id.Length > 0)
            {
                // Path.Combine returns the second part alone when it is rooted, and ".." parts can
                // climb out, which is why the result is checked against the folder next.
                string target_file = Path.Combine(dest_path, m_ref_id);
                try
                {
                    if (!Is_Inside_Folder(dest_path, target_file))
                        return Errors.CSVGIEPB_INCORRECT_INPUT2;
                    File.WriteAllBytes(target_file, m_photo_buf);
                }
                catch (Exception)
                {
                    // Any exception from resolving the path or writing the file is reported as a
                    // file-open error.
                    return Errors.CSVGIEPB_FILE_OPEN_ERROR;
                }
            }

            return Constants.NO_ERROR;
        }

        internal int Remove_Photo_File(string from_path)
        {
            // Only do remove the pictures that were exported from the buffer, i.e. that are fake.
            if (string.IsNullOrEmpty(from_path))
                return Errors.CSVGIRPB_INCORRECT_INPUT;
            // Unlike the export, an empty buffer is skipped here, so nothing is deleted for it.
            if (m_photo_buf != null && !string.IsNullOrEmpty(m_ref_id) && m_photo_buf.Length > 0)
            {
                string the_file = Path.Combine(from_path, m_ref_id);
                try
                {
                    // A trailing separator keeps from_path as the folder; otherwise its parent is
                    // used, e.g. "/data/photos" gives "/data".
                    string folder = from_path.EndsWith(Path.DirectorySeparatorChar.ToString()) ||
                                    from_path.EndsWith(Path.AltDirectorySeparatorChar.ToString())
                        ? from_path
                        : (Path.GetDirectoryName(Path.GetFullPath(from_path)) ?? from_path);
                    if (!Is_Inside_Folder(folder, the_file))
                        return Errors.CSVGIRPB_INCORRECT_INPUT;
                    // A missing file is reported as a delete error rather than treated as already
                    // removed.
                    if (!File.Exists(the_file))
                        return Errors.CSVGIRPB_FILE_DELETE_ERROR;
                    else
                        File.Delete(the_file);
                }
                catch
                {
                    return Errors.CSVGIRPB_FILE_DELETE_ERROR;
                }
            }

            return Constants.NO_ERROR;
        }

        /// <summary>
        /// Shape-level attributes come first; the image link and size attributes are appended to
        /// the same string.
        /// </summary>
        internal override int Format_SVG_Attributes(ref string format_str,
            bool omit_name = false, bool omit_id = false, bool omit_class = false, CSVGStyle parent_style = null)
        {
            // Do fundamental formatting and then add attributes specific for this type of graphical object.
            var r = Format_SVG_Attributes_From_Shape(ref format_str, omit_name, omit_id, omit_class, parent_style);
            if (r != Constants.NO_ERROR)
                return r;

            // Add attributes specific for this type of graphical object.

            string xlink;
            // HTML output sits one level below the images, so the reference id is prefixed with
            // "../".
            if (m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_HTML)
            {
                xlink = "../" + m_ref_id;
                format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_IMAGE_XLINK, xlink);
            }
            else if (m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_SVG_APP ||
                m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_SVG_APP_RSA ||
                m_graphics.Get_QUALARA_Mode() == QUALARAMode.QUALARA_SVG_APP_AS)
            {
                // With a photo path "img" and reference id "a.jpg" the link is "img/a.jpg"; an
                // empty path leaves the id alone.
                if (m_graphics.Get_Photo_Path().Length > 0)
                    xlink = m_graphics.Get_Photo_Path() + "/" + m_ref_id;
                else
                    xlink = m_ref_id;
                format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_IMAGE_XLINK, xlink);
            }
            else
            {
                // SVG_APP_BASIC and all other modes end up here; the bytes are embedded as base64
                // labelled image/jpeg only when inline images are on and the buffer is non-empty.
                if (m_graphics.Get_Inline_Images() && m_photo_buf?.Length > 0)
                {
                    format_str += "xlink:href=\"data:image/jpeg;base64," + System.Convert.ToBase64String(m_photo_buf) + "\" ";
                }
                else
                {
                    xlink = m_ref_id;
                    format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_IMAGE_XLINK, xlink);
                }
            }

            // Common for all cases.
            format_str += string.Format(CultureInfo.InvariantCulture, Constants.IDS_SVG_IMAGE_SIZE, m_left, m_top, m_width, m_height);

            return Constants.NO_ERROR;
        }

        public bool Is_Loaded() { return (m_photo_buf?.Length ?? 0) != 0; }

        /// <summary>
        /// Normalises the folder to a full path ending in exactly one separator, so "/data/photos"
        /// does not match "/data/photos2/x"; the prefix test ignores case.
        /// </summary>
        private static bool Is_Inside_Folder(string folder, string file_path)
        {
            string full_folder = Path.GetFullPath(folder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(file_path).StartsWith(full_folder, StringComparison.OrdinalIgnoreCase);
        }

        // ---- Errors ----
        internal static class Errors
        {
            /// <summary>
            /// Each code is the image error base plus a fixed offset, giving every name a distinct
            /// value in this class's range.
            /// </summary>
            public static int CSVGIC_OBJECT_NULL => Constants.CSVGImage_Error_Base + 0;
            public static int CSVGIC_INCORRECT_TYPE => Constants.CSVGImage_Error_Base + 1;
            public static int CSVGIETD_INVALID_ID => Constants.CSVGImage_Error_Base + 2;
            public static int CSVGIISEQUAL_MEMORY_EXCEPTION => Constants.CSVGImage_Error_Base + 3;
            public static int CSVGIAPB_MEMORY_EXCEPTION => Constants.CSVGImage_Error_Base + 4;
            public static int CSVGIIPFB_INCORRECT_INPUT => Constants.CSVGImage_Error_Base + 5;
            public static int CSVGIIPFB_FILE_OPEN_ERROR => Constants.CSVGImage_Error_Base + 6;
            public static int CSVGIIPFB_MEMORY_EXCEPTION => Constants.CSVGImage_Error_Base + 7;
            public static int CSVGIIPFB_FILE_READ_ERROR => Constants.CSVGImage_Error_Base + 8;
            public static int CSVGIIPFB_OBJECT_NULL => Constants.CSVGImage_Error_Base + 9;
            public static int CSVGIEPB_INCORRECT_INPUT => Constants.CSVGImage_Error_Base + 10;
            public static int CSVGIEPB_INCORRECT_INPUT2 => Constants.CSVGImage_Error_Base + 11;
            public static int CSVGIEPB_FILE_OPEN_ERROR => Constants.CSVGImage_Error_Base + 12;
            public static int CSVGICSVGICOPY_MEMORY_EXCEPTION1 => Constants.CSVGImage_Error_Base + 13;
            public static int CSVGICSVGICOPY_MEMORY_EXCEPTION2 => Constants.CSVGImage_Error_Base + 14;
            public static int CSVGIRMPF_OBJECT_NULL => Constants.CSVGImage_Error_Base + 15;
            public static int CSVGIRMPF_FILE_READ_ERROR => Constants.CSVGImage_Error_Base + 16;
            public static int CSVGIFSVGA_BUFFER_OVERFLOW => Constants.CSVGImage_Error_Base + 17;
            public static int CSVGIFSVGA_BUFFER_OVERFLOW_3 => Constants.CSVGImage_Error_Base + 19;
            public static int CSVGIFSVGA_BUFFER_OVERFLOW_4 => Constants.CSVGImage_Error_Base + 20;
            public static int CSVGIFSVGA_BUFFER_OVERFLOW_5 => Constants.CSVGImage_Error_Base + 21;
            public static int CSVGIEPFB_INCORRECT_INPUT => Constants.CSVGImage_Error_Base + 22;
            public static int CSVGIEPFB_OBJECT_NULL => Constants.CSVGImage_Error_Base + 23;
            public static int CSVGIEPFB_OBJECT_NULL_2 => Constants.CSVGImage_Error_Base + 24;
            public static int CSVGIRPB_INCORRECT_INPUT => Constants.CSVGImage_Error_Base + 25;
            public static int CSVGIRPB_FILE_DELETE_ERROR => Constants.CSVGImage_Error_Base + 26;
            public static int CSVGIFSVGA_BUFFER_OVERFLOW_6 => Constants.CSVGImage_Error_Base + 27;
        }
    }
}
