/*
 * Contract for a banner view: it is created from an ad unit id, a size and a position, then loaded
 * with a request, shown, hidden or destroyed. Events report loading, failure, opening, closing and
 * leaving the app.
 */
using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
    internal interface IBannerClient {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
