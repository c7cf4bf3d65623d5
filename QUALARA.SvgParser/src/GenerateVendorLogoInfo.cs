/*
 * Plain data holder: one flag and three public double fields, no behavior.
 */
namespace QUALARA.SvgParser
{
    class GenerateVendorLogoInfo
    {
        public bool inline_images;
        public double vendor_logo_x_pos;
        public double vendor_logo_width;
        public double vendor_logo_height;
    }
}
