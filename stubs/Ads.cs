// Stand-ins for the ad SDKs (AdMob, Unity Ads, Chartboost, AdColony, Leadbolt): no ad is fetched or
// shown; each call prints what it did, and an ad is ready only once the call that prepares it ran.
using System;
using System.Collections.Generic;

public class AdmobAd
{
    public enum BannerAdType { SmartBanner }
    public enum AdLayout { Bottom }

    static readonly AdmobAd instance = new AdmobAd();

    public static AdmobAd Instance() => instance;

    public void LoadBannerAd(BannerAdType type, AdLayout layout) => Console.WriteLine($"AdMob: {type} banner loaded at {layout}");

    public void ShowBannerAd() => Console.WriteLine("AdMob: banner shown");

    public void HideBannerAd() => Console.WriteLine("AdMob: banner hidden");

    public void LoadInterstitialAd(bool isTest) => Console.WriteLine("AdMob: interstitial loaded");

    public void ShowInterstitialAd() => Console.WriteLine("AdMob: interstitial shown");
}

public static class AdColony
{
    static readonly HashSet<string> zones = new HashSet<string>();

    public static void Configure(string appVersion, string appId, string[] zoneIds)
    {
        zones.UnionWith(zoneIds);
        Console.WriteLine("AdColony: configured " + appId);
    }

    public static bool IsVideoAvailable(string zoneId) => zones.Contains(zoneId);

    public static void ShowVideoAd(string zoneId) => Console.WriteLine("AdColony: video shown in " + zoneId);
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Console.WriteLine("Unity Ads: initialized " + gameId);
        }

        /// <summary>
        /// Here IsReady is true from the moment Initialize runs, unlike Unity Ads, which reports
        /// ready only once an ad has loaded.
        /// </summary>
        public static bool IsReady() => initialized;

        public static void Show() => Console.WriteLine("Unity Ads: video shown");
    }
}

namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class CBExternal
    {
        public static void cacheInterstitial(CBLocation location) => Console.WriteLine("Chartboost: interstitial cached at " + location);

        public static void showInterstitial(CBLocation location) => Console.WriteLine("Chartboost: interstitial shown at " + location);
    }
}

namespace AppTrackerUnitySDK
{
    public static class AppTrackerAndroid
    {
        static readonly HashSet<string> cached = new HashSet<string>();

        public static void startSession(string apiKey) => Console.WriteLine("Leadbolt: session started");

        public static void loadModuleToCache(string placement)
        {
            cached.Add(placement);
            Console.WriteLine("Leadbolt: " + placement + " cached");
        }

        public static bool isAdReady(string placement) => cached.Contains(placement);

        public static void loadModule(string placement) => Console.WriteLine("Leadbolt: " + placement + " shown");
    }
}
