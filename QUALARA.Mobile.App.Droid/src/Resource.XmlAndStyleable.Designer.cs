namespace QUALARA.Mobile.App.Droid
{
    public partial class Resource
    {
        public partial class Styleable
        {

            private Styleable()
            {
            }
        }

        public partial class Xml
        {
            // aapt resource value: 0x7f030000
            public const int app_restrictions = 2131755008;

            // aapt resource value: 0x7f030001
            public const int file_paths = 2131755009;

            // aapt resource value: 0x7f030002
            public const int image_share_filepaths = 2131755010;

            // aapt resource value: 0x7f030003
            public const int network_security_config = 2131755011;

            // aapt resource value: 0x7f030004
            public const int standalone_badge = 2131755012;

            // aapt resource value: 0x7f030005
            public const int standalone_badge_gravity_bottom_end = 2131755013;

            // aapt resource value: 0x7f030006
            public const int standalone_badge_gravity_bottom_start = 2131755014;

            // aapt resource value: 0x7f030007
            public const int standalone_badge_gravity_top_start = 2131755015;

            // aapt resource value: 0x7f030008
            public const int standalone_badge_offset = 2131755016;

            // aapt resource value: 0x7f030009
            public const int xamarin_essentials_fileprovider_file_paths = 2131755017;

            static Xml()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Xml()
            {
            }
        }
    }
}
