/*
 * Checks level selection in scene 1. The locks follow the saved "levels" count, and selecting a
 * locked level only changes the picture. Selecting an open level saves its scene index and types
 * its objective out over a few seconds. OK and Back then load another scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : Play
{
    const string Objective = "Kill all 6 enemies within 150 seconds.";

    /// <summary>
    /// Child 0 of each level button is its lock, so true means the level is locked.
    /// </summary>
    static bool[] Locks() => Enumerable.Range(1, 5).Select(i => Obj("Level" + i).transform.GetChild(0).gameObject.activeSelf).ToArray();

    [Fact]
    public void SavedLevelsAreOpenAndAtLeastTheFirst()
    {
        Load(1);
        Assert.Equal(1, PlayerPrefs.GetInt("levels"));
        Assert.Equal(new[] { false, true, true, true, true }, Locks());
        PlayerPrefs.SetInt("levels", 3);
        Load(1);
        Assert.Equal(new[] { false, false, false, true, true }, Locks());
    }

    [Fact]
    public void SelectTypesTheOpenLevelsObjectiveAndEscapeClearsIt()
    {
        PlayerPrefs.SetInt("levels", 2);
        Load(1);
        Run("click Level3", "click Select");
        Assert.Equal("level3", Obj("LevelImage").GetComponent<Image>().sprite.name);
        Assert.False(Obj("Objective").activeSelf);
        Run("click Level2", "click Select", "wait 1");
        // Level2 is saved as scene 4, its level number plus two, and Level5 below leads to scene 7
        // the same way.
        Assert.Equal(4, PlayerPrefs.GetInt("level"));
        Assert.True(Obj("Objective").activeSelf);
        Assert.InRange(TextOf("ObjectiveText").Length, 5, 15);
        Assert.StartsWith(TextOf("ObjectiveText"), Objective);
        Run("wait 6");
        Assert.Equal(Objective, TextOf("ObjectiveText"));
        Run("key Escape");
        Assert.False(Obj("Objective").activeSelf);
        Assert.Equal("", TextOf("ObjectiveText"));
    }

    [Fact]
    public void OkLoadsTheChosenLevelAndBackTheMenu()
    {
        PlayerPrefs.SetInt("levels", 5);
        Load(1);
        Run("click Level5", "click Select");
        Obj("OK").GetComponent<Button>().onClick.Invoke();
        Assert.True(Obj("Loading").activeSelf);
        // LoadLevel only sets a pending scene, which the next step loads.
        Runner.Step(Host.Frame);
        Assert.Equal(7, Application.loadedLevel);
        Load(1);
        Run("click Back");
        Assert.Equal(0, Application.loadedLevel);
    }
}
