/*
 * Plain data holders with no logic, used for promoting other apps. Fields groups one object per
 * platform, each carrying a single url or text string. Data wraps a list of PromoteOtherApp
 * entries, ClsPromotions pairs a status flag with such a list, and ClsGalnerio holds image, tab
 * image and download links with a promotion flag.
 */
namespace MonoPoker.Priridor.Galnerio_Fantasy
{
    public class AndroidMobile
    {
        public string url { get; set; }
    }

    public class AndroidPromotionUrl
    {
        public string text { get; set; }
    }

    public class AndroidTab
    {
        public string url { get; set; }
    }

    public class ClsGalnerio
    {
        public string ImageUrl { get; set; }
        public string DownloadLink { get; set; }
        public bool PromotionFlag { get; set; }
        public string TabImageUrl { get; set; }
    }

    public class ClsPromotions
    {
        public bool StatusFlag { get; set; }
        /// <summary>
        /// Same PromoteOtherApp element type as Data.promote_other_apps, so a list read into Data
        /// can be assigned here directly.
        /// </summary>
        public System.Collections.Generic.List<Priridor.Galnerio_Fantasy.PromoteOtherApp> PromotionsList { get; set; }
    }

    public class Data
    {
        public System.Collections.Generic.List<PromoteOtherApp> promote_other_apps { get; set; }
    }

    public class Fields
    {
        public AndroidMobile android_mobile { get; set; }
        public AndroidTab android_tab { get; set; }
        public Iphone iphone { get; set; }
        public AndroidPromotionUrl android_promotion_url { get; set; }
        public IosPromotionUrl ios_promotion_url { get; set; }
    }

    public class IosPromotionUrl
    {
        public string text { get; set; }
    }

    public class Iphone
    {
        public string url { get; set; }
    }
}
