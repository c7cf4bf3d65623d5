/*
 * Groups footer layout numbers: an inline-images switch, plus x offsets, positions and widths for
 * the frame, logo and first footer text.
 */
namespace QUALARA.SvgParser
{
    internal class GenerateFooterInfo
    {
        public bool inline_images;

        public double frame_trans_x;

        public double logo_trans_x;

        public double logo_x_pos;

        public double logo_width;

        public double footer_txt_1_trans_x;

        public double footer_txt_1_pos_x;

        public double full_width;
    }
}
