/*
 * A lazily created, plain C# singleton that wraps AdMob, Unity Ads, AdColony, Chartboost and
 * Leadbolt calls. The display methods are IEnumerators that poll once per frame until an ad is
 * ready. A MonoBehaviour must run them with StartCoroutine. Each network needs its init call
 * first, such as InitializeUnityAds before displayunityads, InitializeAdsColony before
 * DisplayColonyAds, InitChartboost before ShowChartboost and InitLeadbolt before the Leadbolt
 * calls.
 */
using UnityEngine;


using System.Collections;
using UnityEngine.Advertisements;
using ChartboostSDK;


using UnityEngine.SocialPlatforms;




public enum Movements {forward,back,left,right, reset };
/// <summary>
/// MainMenuScene stores these values in PlayerPrefs as ints (None 0, Interstitial 1, V4VC 2) to
/// choose which video network plays next.
/// </summary>
public enum ADCVideoZoneType { None, Interstitial, V4VC }
public class adstest
{
    private static adstest _instance;

    public string AdmobBannerId = string.Empty;
    public string AdmobInterstitialID = string.Empty;

    public static string AppID = "YOUR_ADCOLONY_APP_ID";
    public static string Appversion=string.Empty;
    public static string ZoneID = "YOUR_ADCOLONY_ZONE_ID";


    public string UnityAdId = "YOUR_UNITY_ADS_GAME_ID";


    public static string leadboltApiKey = "YOUR_LEADBOLT_API_KEY";

    public static adstest Instance

    {
        get
        {
            // Created on the first access. It has no Unity lifecycle, so it lives for the rest of
            // the process.
            if (_instance == null)

            {
                _instance = new adstest();
                return _instance;
            }
            return _instance;
        }

    }



    public void InitializeUnityAds(bool testmode)
    {

        Advertisement.Initialize(UnityAdId, testmode);
    }
    public void Load_Admob_Banner()
    {



        AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner, AdmobAd.AdLayout.Bottom);



    }
    public void Show_Admob_Banner()
    {
        // Show Ads
        AdmobAd.Instance().ShowBannerAd();
    }

    public void InitChartboost()
    {
        // Caches an interstitial for the default location so that a later ShowChartboost has one
        // ready to show.
        CBExternal.cacheInterstitial(CBLocation.Default);
    }

    public void ShowChartboost()
    {
        CBExternal.showInterstitial(CBLocation.Default);
    }
    public void Load_Admob_InterstitialAd()
    {
        AdmobAd.Instance().LoadInterstitialAd(false);


    }
    public void Show_Admob_InterstitialAd()
    {
        AdmobAd.Instance().ShowInterstitialAd();
    }

    public IEnumerator displayunityads()
    {
        // Polls once per frame and has no time limit, so it keeps waiting for as long as the
        // coroutine runs.
        while (!Advertisement.IsReady())
        {
            yield return null;
        }

        Advertisement.Show();
        yield return null;
    }

    public void InitializeAdsColony()
    {

        // Registers only ZoneID, the same zone that DisplayColonyAds polls and shows.
        AdColony.Configure(Appversion, AppID, new string[] { ZoneID });

    }


    public IEnumerator DisplayColonyAds()
    {
        while (!AdColony.IsVideoAvailable(ZoneID))
        {
            yield return null;
        }

        AdColony.ShowVideoAd(ZoneID);
    }


    public IEnumerator ShowLeadboltInterstitial()
    {
        // Waits for the "inapp" placement to report ready before loading it; CacheLeadbolt must
        // have cached that placement first.
        while (!AppTrackerUnitySDK.AppTrackerAndroid.isAdReady("inapp"))
        {

            yield return null;


        }

        AppTrackerUnitySDK.AppTrackerAndroid.loadModule("inapp");
    }

    public void InitLeadbolt()
    {
        AppTrackerUnitySDK.AppTrackerAndroid.startSession(leadboltApiKey);
    }


    public void CacheLeadbolt()
    {
        AppTrackerUnitySDK.AppTrackerAndroid.loadModuleToCache("inapp");
    }

}
