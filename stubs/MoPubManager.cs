// Stand-in for the MoPub ad SDK's MoPubManager. No network and no ads: each call writes a line, and
// it remembers which ad units are loaded. Show shows only a loaded ad and uses it up.
using System.Collections.Generic;
using UnityEngine;

public static class MoPubManager
{
    public static string interstitial_GO = "interstitial_GO";
    public static string interstitial_MM = "interstitial_MM";

    const string rewardedVideo = "rewardedVideo";

    static readonly HashSet<string> loaded = new HashSet<string>();

    public static void CreateBanner()
    {
        Debug.Log("MoPub: banner created");
    }

    public static void ShowBanner()
    {
        Debug.Log("MoPub: banner shown");
    }

    public static void HideBanner()
    {
        Debug.Log("MoPub: banner hidden");
    }

    public static void Load_Interstitial(string adUnitId)
    {
        Load(adUnitId);
    }

    public static void Show_Interstitial(string adUnitId)
    {
        Show(adUnitId);
    }

    public static void Load_RewardedVideo()
    {
        Load(rewardedVideo);
    }

    public static bool IsLoaded_RewardedVideo()
    {
        return loaded.Contains(rewardedVideo);
    }

    public static void Show_RewardedVideo()
    {
        Show(rewardedVideo);
    }

    static void Load(string adUnitId)
    {
        loaded.Add(adUnitId);
        Debug.Log("MoPub: " + adUnitId + " loaded");
    }

    static void Show(string adUnitId)
    {
        Debug.Log("MoPub: " + adUnitId + (loaded.Remove(adUnitId) ? " shown" : " not loaded, not shown"));
    }

    internal static void Reset()
    {
        loaded.Clear();
    }
}
