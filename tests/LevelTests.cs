/*
 * Plays whole levels, scenes 3 to 7, through typed commands. It checks the kill count, the timer,
 * the game-over and completion dialog, pause, the restart and menu buttons, gun sway, path gizmos
 * and AdMob calls by what they show or print.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void LevelShowsTheSavedGunTheTimeLeftAndTheKills()
    {
        Load(4);
        Assert.True(Obj("Sniper").activeSelf);
        Assert.False(Obj("Rifle").activeSelf);
        // Scene 4 is the second level, with enemies[1] = 6 enemies placed by Host.
        Assert.Equal("0 / 6", TextOf("KillText"));
        Run("wait 0.01");
        // 2: 30 is the 150 seconds given in that level's objective on the selection screen.
        Assert.Equal("2: 30", TextOf("TimerText"));
        Run("destroy Enemy1");
        Assert.Equal("1 / 6", TextOf("KillText"));
    }

    [Fact]
    public void ClearingALevelCompletesItOpensTheNextAndCountsTheScore()
    {
        Constants.gunpoints = 5;
        Load(3);
        Run("wait 2");
        KillAll();
        Assert.True(Obj("GameOverDialog").activeSelf);
        Assert.Equal("complete", Obj("GameOverDialog").GetComponent<Image>().sprite.name);
        Assert.Equal("0: 2 Sec", TextOf("TimeText"));
        Assert.Equal("4", TextOf("KillsText"));
        Assert.True(Obj("Next").activeSelf);
        // Clearing level 1 raises the saved level count to 2. When 5 is already saved, it stays 5.
        Assert.Equal(2, PlayerPrefs.GetInt("levels"));
        Assert.False(Music);
        Run("wait 1");
        // The point counter shows Constants.gunpoints one second later.
        Assert.Equal("5", TextOf("PointCounter"));

        PlayerPrefs.SetInt("levels", 5);
        Load(3);
        KillAll();
        Assert.Equal(5, PlayerPrefs.GetInt("levels"));
        // Scene 7 is the last level, so no Next button appears.
        Load(7);
        KillAll();
        Assert.False(Obj("Next").activeSelf);
    }

    [Fact]
    public void TimeUpShowsTheTimeAndThisLevelsKills()
    {
        Load(3);
        Run("destroy Enemy1", "wait 141");
        Assert.True(Obj("GameOverDialog").activeSelf);
        Assert.Equal("2: 19 Sec", TextOf("TimeText"));
        Assert.Equal("1", TextOf("KillsText"));
        Assert.False(Obj("Next").activeSelf);
    }

    [Fact]
    public void PausedTimeIsNotCounted()
    {
        Load(3);
        Run("wait 1", "click Pause");
        Assert.True(Obj("PauseDialog").activeSelf);
        Assert.False(Music);
        string left = TextOf("TimerText");
        Run("wait 5");
        Assert.Equal(left, TextOf("TimerText"));
        Run("click Resume", "wait 1");
        Assert.False(Obj("PauseDialog").activeSelf);
        Assert.True(Music);
        // Only the 1 to 2 unpaused seconds are saved, not the 5 seconds spent paused.
        Assert.InRange(PlayerPrefs.GetInt("Seconds"), 1, 2);
    }

    [Fact]
    public void RestartPlaysTheLevelAfreshAndNextAndMainMenuLeaveIt()
    {
        Load(3);
        KillAll();
        Run("click RestartOver", "wait 0.1", "destroy Enemy1");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal("1 / 4", TextOf("KillText"));
        Assert.True(Music);
        Run("click Pause", "click RestartPause", "wait 0.1", "destroy Enemy1");
        Assert.Equal("1 / 4", TextOf("KillText"));
        Run("click Pause", "click MainMenuPause");
        Assert.Equal(0, Application.loadedLevel);
        Load(3);
        KillAll();
        Run("click Next");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void GunTurnsAgainstTheInputUpToMaxamountKeepingItsRestingTurn()
    {
        Runner.Load(3);
        Transform gun = Obj("Sniper").transform;
        // The resting turn of 0.1 on x is set before any step runs, so the later check can show
        // that it is kept.
        gun.localRotation = new Quaternion(0.1f, 0, 0, 0.995f);
        Run("axis Horizontal 5", "wait 0.01");
        // After one step z has moved 0.003 against the positive input. After 5 seconds it stops at
        // -0.03 while x keeps its 0.1, and it returns to 0 once the input is 0.
        Assert.Equal(-0.003f, gun.localRotation.z, 0.0001f);
        Run("wait 5");
        Assert.Equal(0.1f, gun.localRotation.x, 0.001f);
        Assert.Equal(-0.03f, gun.localRotation.z, 0.0001f);
        Run("axis Horizontal 0", "wait 5");
        Assert.Equal(0, gun.localRotation.z, 0.0001f);
    }

    [Fact]
    public void GizmosJoinThePathsNodesInRed()
    {
        Load(3);
        // Three nodes give two lines, each joining two consecutive node positions set by Host.
        Assert.Equal("Gizmo line (10, 0, 5) -> (20, 0, 0) RGBA(1, 0, 0, 1)\nGizmo line (20, 0, 0) -> (30, 0, 5) RGBA(1, 0, 0, 1)\n", Run("gizmos"));
    }

    [Fact]
    public void AdmobCallsDoWhatTheirNamesSay()
    {
        Assert.Equal("AdMob: SmartBanner banner loaded at Bottom\n", Printed(adstest.Instance.Load_Admob_Banner));
        Assert.Equal("AdMob: banner shown\n", Printed(adstest.Instance.Show_Admob_Banner));
        Assert.Equal("AdMob: interstitial loaded\n", Printed(adstest.Instance.Load_Admob_InterstitialAd));
        Assert.Equal("AdMob: interstitial shown\n", Printed(adstest.Instance.Show_Admob_InterstitialAd));
    }
}
