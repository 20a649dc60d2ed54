namespace ElvaLor.Client.Launcher.Droid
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
            public const int file_provider = 2132017152;
            public const int image_share_filepaths = 2132017153;
            public const int network_security_config = 2132017154;
            public const int xamarin_essentials_fileprovider_file_paths = 2132017155;

            static Xml()
            {
                Android.Runtime.ResourceIdManager.UpdateIdValues();
            }

            private Xml()
            {
            }
        }
    }
}
