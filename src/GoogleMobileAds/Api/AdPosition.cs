/*
 * Banner anchors with fixed integer values from 0 to 5.
 */
namespace GoogleMobileAds.Api {
    // Placement of the banner view
    public enum AdPosition {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5
    }
}
