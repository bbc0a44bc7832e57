// Stand-in for the ad service (not rebuilt): prints what it would show. After removeAds it shows
// no banner or interstitial. A finished rewarded video is reported by the host calling the
// game's own callback, so showRewardedVideo only prints.
using UnityEngine;

public static class ConsoliGSSUtills
{
    static bool adsRemoved;

    public static void showBanner()
    {
        if (!adsRemoved)
            Debug.Log("Ads: show banner");
    }

    public static void hideBanner()
    {
        if (!adsRemoved)
            Debug.Log("Ads: hide banner");
    }

    public static void showAd(int placement)
    {
        if (!adsRemoved)
            Debug.Log("Ads: show interstitial " + placement);
    }

    public static void showExitAd()
    {
        if (!adsRemoved)
            Debug.Log("Ads: show exit ad");
    }

    public static void showRewardedVideo()
    {
        Debug.Log("Ads: show rewarded video");
    }

    public static void removeAds()
    {
        adsRemoved = true;
        Debug.Log("Ads: removed");
    }
}
