namespace TV3LPC
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public partial class Resource
    {
        static Resource()
        {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }

        public static void UpdateIdValues()
        {
        }
        
        public partial class Attribute
        {
            
            public const int adSize = 2130771971;
            
            public const int adSizes = 2130771972;
            
            public const int adUnitId = 2130771973;
            
            public const int circleCrop = 2130771970;
            
            public const int imageAspectRatio = 2130771969;
            
            public const int imageAspectRatioAdjust = 2130771968;
            
            static Attribute()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Attribute()
            {
            }
        }
        
        public partial class Color
        {
            
            public const int xam_blue = 2131165185;
            
            public const int xam_dark_blue = 2131165186;
            
            public const int xam_gray = 2131165188;
            
            public const int xam_green = 2131165187;
            
            public const int xam_light_gray = 2131165189;
            
            public const int xam_purple = 2131165184;
            
            public const int colorLollipopBlue = 2131165190;
            
            public const int colorLollipopGreen = 2131165191;
            
            public const int colorLollipopRed = 2131165192;
            
            public const int colorLollipopYellow = 2131165193;
            
            static Color()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Color()
            {
            }
        }
        
        public partial class Drawable
        {
            
            public const int EditTextStyle = 2130837504;
            
            public const int Icon = 2130837505;
            
            public const int tv3lpc = 2130837506;
            
            static Drawable()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Drawable()
            {
            }
        }
        
        public partial class Id
        {
            
            public const int About = 2131296274;
            
            public const int Contact = 2131296272;
            
            public const int LstCategories = 2131296261;
            
            public const int LstChannels = 2131296259;
            
            public const int OpenFile = 2131296271;
            
            public const int Support = 2131296273;
            
            public const int UrlTxt = 2131296263;
            
            public const int adView = 2131296262;
            
            public const int adjust_height = 2131296256;
            
            public const int adjust_width = 2131296257;
            
            public const int button1 = 2131296267;
            
            public const int m3uButton = 2131296265;
            
            public const int none = 2131296258;
            
            public const int progressBar1 = 2131296269;
            
            public const int radioGroup1 = 2131296264;
            
            public const int refresher = 2131296260;
            
            public const int tv3lpcFile = 2131296266;
            
            public const int videoView1 = 2131296268;
            
            public const int webView1 = 2131296270;
            
            static Id()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Id()
            {
            }
        }
        
        public partial class Integer
        {
            
            public const int google_play_services_version = 2131034112;
            
            static Integer()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Integer()
            {
            }
        }
        
        public partial class Layout
        {
            
            public const int LyoChannels = 2130903040;
            
            public const int Main = 2130903041;
            
            public const int OpenFile = 2130903042;
            
            public const int Player = 2130903043;
            
            static Layout()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout()
            {
            }
        }
        
        public partial class Menu
        {
            
            public const int MainMenu = 2131230720;
            
            static Menu()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Menu()
            {
            }
        }
        
        public partial class String
        {
            
            public const int About = 2130968587;
            
            public const int ApplicationName = 2130968585;
            
            public const int Contact = 2130968588;
            
            public const int FileUrl = 2130968592;
            
            public const int OpenFile = 2130968586;
            
            public const int Support = 2130968589;
            
            public const int accept = 2130968581;
            
            public const int auth_google_play_services_client_facebook_display_name = 2130968577;
            
            public const int auth_google_play_services_client_google_display_name = 2130968576;
            
            public const int banner_ad_unit_id = 2130968590;
            
            public const int common_google_play_services_unknown_issue = 2130968578;
            
            public const int create_calendar_message = 2130968584;
            
            public const int create_calendar_title = 2130968583;
            
            public const int decline = 2130968582;
            
            public const int interstitial_ad_unit_id = 2130968591;
            
            public const int store_picture_message = 2130968580;
            
            public const int store_picture_title = 2130968579;
            
            static String()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private String()
            {
            }
        }
        
        public partial class Style
        {
            
            public const int Theme_IAPTheme = 2131099648;
            
            static Style()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Style()
            {
            }
        }
        
        public partial class Styleable
        {
            
            public static int[] AdsAttrs = new int[] {
                    2130771971,
                    2130771972,
                    2130771973};
            
            public const int AdsAttrs_adSize = 0;
            
            public const int AdsAttrs_adSizes = 1;
            
            public const int AdsAttrs_adUnitId = 2;
            
            public static int[] LoadingImageView = new int[] {
                    2130771968,
                    2130771969,
                    2130771970};
            
            public const int LoadingImageView_circleCrop = 2;
            
            public const int LoadingImageView_imageAspectRatio = 1;
            
            public const int LoadingImageView_imageAspectRatioAdjust = 0;
            
            static Styleable()
            {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Styleable()
            {
            }
        }
    }
}
