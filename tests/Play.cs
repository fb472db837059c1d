using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test as the program starts, on a desktop, with nothing saved.</summary>
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        MainMenuScene.IsgameStarted = false;
        Runner.Quitting = false;
        Runner.Axes.Clear();
        Host.Start(false);
    }

    protected static void Load(int scene)
    {
        Runner.Load(scene);
        Runner.Step(Host.Frame);
    }

    protected static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    // Types the commands as the player does and returns what they printed.
    protected static string Run(params string[] commands) => Printed(() => Array.ForEach(commands, Host.Command));

    // Shoots every enemy, one a frame, and returns what that printed.
    protected static string KillAll() => string.Concat(GameObject.FindGameObjectsWithTag("Enemies").Select(enemy => Run("destroy " + enemy.name)));

    // The newest object of that name, active or not, so a clone comes before its template.
    protected static GameObject Obj(string name) => Runner.Objects.Last(o => o.name == name);

    protected static string TextOf(string name) => Obj(name).GetComponent<Text>().text;

    protected static bool Music => Obj("Main Camera").GetComponent<AudioSource>().isPlaying;
}
