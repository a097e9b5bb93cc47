/*
 * Default purchase handler that supplies the Android public key, checks SKUs and processes
 * completed results.
 */
namespace GoogleMobileAds.Api {
    public interface IDefaultInAppPurchaseProcessor {
        string AndroidPublicKey {
            get;
        }

        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        bool IsValidPurchase(string sku);
    }
}
