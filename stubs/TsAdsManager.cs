/*
 * Stand-in for the game's ads and rating manager. No ad network or store is here, so each call only
 * writes a Debug.Log line that names the request.
 */
using UnityEngine;

public static class TsAdsManager
{
    public static void ShowUnityAd() => Debug.Log("TsAdsManager: ShowUnityAd");

    public static void ShowAdmobInterstitial() => Debug.Log("TsAdsManager: ShowAdmobInterstitial");

    public static void InitializeAdmobInterstitial() => Debug.Log("TsAdsManager: InitializeAdmobInterstitial");

    public static void ShowChartboost() => Debug.Log("TsAdsManager: ShowChartboost");

    public static void RateUs() => Debug.Log("TsAdsManager: RateUs");
}
