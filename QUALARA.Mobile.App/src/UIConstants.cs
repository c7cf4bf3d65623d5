
/*
 * Holds the app's shared UI values: the success code, font sizes, brand colours, the default OCR
 * window and mask sizes, and an entry keyboard setting. Apart from ALL_OK, these are static fields
 * that are not readonly, so other code can change them at runtime and the change is seen
 * everywhere they are read. The colours are parsed from hex strings once, when the class is first
 * used.
 */
using Xamarin.Forms;

namespace QUALARA.Mobile.App
{
    public static class UIConstants
    {
        /// <summary>Error code of a step that succeeded.</summary>
        public const int ALL_OK = 0;

        /// <summary>
        /// Sizes are in Xamarin.Forms device-independent units. The names ending in Phone are the
        /// smaller values for phones.
        /// </summary>
        public static double SelectionListFontSize = 30;
        public static double BreadCrumbFontSize =  24;
        public static double BreadCrumbFontSizePhone = 18;
        public static double DefaultLabelFontSize = 28;
        public static double SmallLabelFontSize = 22;
        public static double DefaultPickerFontSize = 28;
        public static double SmallPickerFontSize = 22;
        public static double DefaultEntryFontSize = 28;
        public static double SmallEntryFontSize = 22;
        public static double DefaultButtonFontSize = 28;
        public static double SmallButtonFontSize = 22;
        public static double ResultListGroupHeaderFontSize = 28;
        public static double VRSResultListGroupHeaderFontSize = 22;
        public static double ResultListGroupSubHeaderFontSize = 22;
        public static double ResultListItemDescriptionFontSize = 28;
        public static double DispatchCentreResultListItemDescriptionFontSize = 24;
        public static double ResultListItemDetailFontSize = 18;
        public static double FooterStatusFontSize = 14;
        public static double FooterExtStatusFontSize = 14;
        public static double FooterFontSize = 14;
        public static double MenuTileItemDescriptionFontSize = 20;
        public static double PopupFontSize = 28;
        public static double SmallButtonFontSizePhone = 18;
        public static double VerySmallButtonFontSizePhone = 17;

        /// <summary>
        /// Opaque RGB colours given as six-digit hex.
        /// </summary>
        public static Color FennozoBlue = Color.FromHex("#0069B3");
        public static Color FennozoRed = Color.FromHex("#E30613");
        public static Color FennozoWhite = Color.FromHex("#FFFFFF");
        public static Color FennozoSelectedListViewItem = Color.FromHex("#DFECF5");
        public static Color FennozoLightGray = Color.FromHex("#ECEDED");
        public static Color FennozoDarkGray = Color.FromHex("#5F5F5F");

        /// <summary>
        /// Default width and height of the OCR window, in the same units as the font sizes.
        /// </summary>
        public static double DEFAULT_OCR_WINDOW_WIDTH = 500;
        public static double DEFAULT_OCR_WINDOW_HEIGHT = 200;

        /// <summary>
        /// Default width and height of the NP mask.
        /// </summary>
        public static double DEFAULT_NP_MASK_WIDTH = 160;
        public static double DEFAULT_NP_MASK_HEIGHT = 50;

        /// <summary>
        /// A single shared keyboard that turns off automatic capitalisation and keeps spellcheck
        /// on.
        /// </summary>
        public static Keyboard Keyboard = Keyboard.Create(KeyboardFlags.CapitalizeNone | KeyboardFlags.Spellcheck);
    }
}
