// Stand-ins for the packages that src/ names: Unity Ads (UnityEngine.Advertisements), the Standard Assets'
// CrossPlatformInputManager and WaterBase, and the game's ad wrappers AdmobAds_Custom and Ads. They show
// no ads: they log what was asked and answer.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        internal static string gameId;

        public static bool isInitialized { get { return !string.IsNullOrEmpty(gameId); } }

        public static void Initialize(string id)
        {
            Debug.Log("Advertisement.Initialize " + id);
            gameId = id;
        }

        // An ad plays to the end once the ads are initialised; before that it fails.
        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = isInitialized ? ShowResult.Finished : ShowResult.Failed;
            Debug.Log("Advertisement.Show " + placementId + ": " + result);
            options.resultCallback(result);
        }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        internal static System.Collections.Generic.HashSet<string> held = new System.Collections.Generic.HashSet<string>();

        public static void SetButtonDown(string name) { held.Add(name); }
        public static void SetButtonUp(string name) { held.Remove(name); }
        public static bool GetButton(string name) { return held.Contains(name); }
    }
}

namespace UnityStandardAssets.Water
{
    public class WaterBase : MonoBehaviour { }
}

public class AdmobAds_Custom : MonoBehaviour
{
    public static AdmobAds_Custom instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowInterstitial()
    {
        Debug.Log("AdmobAds_Custom: interstitial shown");
    }

    public void RequestInterstitial(bool show)
    {
        Debug.Log("AdmobAds_Custom: interstitial requested");
    }
}

public class Ads
{
    public static readonly Ads Instance = new Ads();

    public void ResetMainBanners()
    {
        Debug.Log("Ads: main banners reset");
    }
}
