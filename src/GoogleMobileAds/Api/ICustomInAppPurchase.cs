/*
 * Purchase request giving its product id; the handler reports the outcome with RecordResolution.
 */
namespace GoogleMobileAds.Api {
    public interface ICustomInAppPurchase {
        string ProductId {
            get;
        }

        void RecordResolution(PurchaseResolutionType resolution);
    }
}
