/*
 * Outcomes a custom purchase handler can record, numbered from Failure as 0.
 */
namespace GoogleMobileAds.Api {
    public enum PurchaseResolutionType {
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}
