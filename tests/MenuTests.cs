/*
 * Drives the menu scene through the shared Play base, which clears saved preferences and starts
 * the host the same way before every test. Each test sends typed commands or calls button
 * handlers, steps frames, and then checks object activity and the printed ad and link messages.
 * Host.Start(true) restarts the host with the flag the base constructor leaves false, and the
 * Android ad test uses it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void SplashPulsesForTwoSecondsThenTheMenuShowsAndALaterVisitSkipsIt()
    {
        // Takes 57 samples 0.03 s apart, covering 1.71 s, so the splash is still up here and must
        // be gone after the further 0.2 s, at 1.91 s.
        float[] alphas = Enumerable.Range(0, 57).Select(_ => { Run("wait 0.03"); return Obj("Splash").GetComponent<Image>().material.color.a; }).ToArray();
        Assert.All(alphas, a => Assert.InRange(a, 0.6f, 1));
        // The alpha must actually pulse, moving between 0.2 and 0.4 in total, rather than stay
        // fixed or flicker fully.
        Assert.InRange(alphas.Max() - alphas.Min(), 0.2f, 0.4f);
        Assert.True(Obj("Splash").activeSelf);
        Run("wait 0.2");
        Assert.False(Obj("Splash").activeSelf);
        Assert.True(Obj("Mainmenu(Clone)").activeSelf);
        // Reloads scene 0 in the same test without the base reset, so the second visit sees the
        // first one's state.
        Load(0);
        Assert.False(Obj("Splash").activeSelf);
        Assert.True(Obj("Mainmenu(Clone)").activeSelf);
    }

    [Fact]
    public void MenuVisitsAlternateUnityAdsAndAdColonyVideos()
    {
        Host.Start(true);
        string first = Run("wait 2.1");
        // The reload is not stepped here; the following wait drives its frames, and the ad message
        // printed then is the second visit's.
        Runner.Load(0);
        string second = Run("wait 0.1");
        Assert.Contains("Unity Ads: video shown", first);
        Assert.DoesNotContain("AdColony: video shown", first);
        Assert.Contains("AdColony: video shown", second);
        Assert.DoesNotContain("Unity Ads: video shown", second);
    }

    [Fact]
    public void PlayShowsLoadingAndLoadsLevelSelectionAndLinksOpen()
    {
        Run("wait 2.1");
        string links = Run("click MoreApps", "click RateUs");
        Assert.Contains("Open https://play.google.com/store/apps/developer?id=Example+Studio", links);
        Assert.Contains("Open market://details?id=com.example.sniper.shooter", links);
        // Invokes the handler directly, so Loading and Buttons are checked before any frame is
        // stepped.
        Obj("Play").GetComponent<Button>().onClick.Invoke();
        Assert.True(Obj("Loading").activeSelf);
        Assert.False(Obj("Buttons").activeSelf);
        Runner.Step(Host.Frame);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ExitOpensTheDialogNoClosesItAndYesQuits()
    {
        Run("wait 2.1", "click Exit");
        Assert.True(Obj("ExitDialog").activeSelf);
        Run("click No");
        Assert.False(Obj("ExitDialog").activeSelf);
        Run("click Exit", "click Yes");
        Assert.True(Runner.Quitting);
    }

    [Fact]
    public void AndroidShowsEachAdWhereTheGameAsksForIt()
    {
        Host.Start(true);
        string menu = Run("wait 2.1");
        foreach (string ad in new[] { "AdMob: SmartBanner banner loaded at Bottom", "AdMob: banner shown", "AdMob: interstitial shown",
            "Unity Ads: initialized", "AdColony: configured", "Chartboost: interstitial cached", "Leadbolt: session started" })
            Assert.Contains(ad, menu);
        Assert.Contains("AdMob: interstitial loaded", Run("click Play", "wait 0.1"));
        string level = Run("click Select", "click OK", "wait 0.1");
        Assert.Contains("AdMob: banner hidden", level);
        Assert.Contains("Leadbolt: inapp cached", level);
        Assert.Contains("AdMob: banner shown", Run("click Pause"));
        Assert.Contains("AdMob: banner hidden", Run("click Resume"));
        Assert.Contains("Leadbolt: inapp shown", Run("click Pause", "click RestartPause", "wait 0.1"));
        string over = KillAll() + Run("wait 1");
        // After every enemy is destroyed and a second passes, exactly one interstitial load line
        // must be printed.
        Assert.Single(over.Split('\n'), line => line == "AdMob: interstitial loaded");
        Assert.Contains("Chartboost: interstitial shown", Run("click Next"));
    }
}
