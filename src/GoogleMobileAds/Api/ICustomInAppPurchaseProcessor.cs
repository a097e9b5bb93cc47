/*
 * Single callback that receives each custom purchase so it can be handled and resolved.
 */
namespace GoogleMobileAds.Api {
    public interface ICustomInAppPurchaseProcessor {
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
