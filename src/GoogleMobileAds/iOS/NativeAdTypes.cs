/*
 * Flags that choose which native ad kinds a request accepts: custom template, app install or
 * content.
 */
namespace GoogleMobileAds.iOS {
    public struct NativeAdTypes {
        public bool CustomTemplateAd;
        public bool AppInstallAd;
        public bool ContentAd;
    }
}
