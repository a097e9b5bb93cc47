/*
 * Native ad kinds, of which only the custom template kind is defined.
 */
namespace GoogleMobileAds.Api {
    public enum NativeAdType {
        CustomTemplate
    }
}
