namespace SyroVia.Droid
{
    public partial class Resource
    {
        public partial class Styleable
        {
            private Styleable()
            {
            }
        }

        public class Xml
        {
            public const int file_paths = 2131886080;
            public const int image_share_filepaths = 2131886081;
            public const int standalone_badge = 2131886082;
            public const int standalone_badge_gravity_bottom_end = 2131886083;
            public const int standalone_badge_gravity_bottom_start = 2131886084;
            public const int standalone_badge_gravity_top_start = 2131886085;
            public const int standalone_badge_offset = 2131886086;
            public const int xamarin_essentials_fileprovider_file_paths = 2131886087;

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
