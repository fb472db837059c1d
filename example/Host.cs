// Starts the game and does Unity's part for it: builds each scene's objects in code, runs the frames
// and turns typed commands into taps and keys.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Every command moves the game on by at least one step of this length, so "wait 1" runs about
    /// 30 steps.
    /// </summary>
    public const float Frame = 1 / 30f;
    // The enemies placed in each level, as GameManager.Start's table counts them.
    static readonly int[] enemies = { 4, 6, 8, 8, 12 };

    /// <summary>
    /// Reads one command per line until the input ends, a line reads "quit" or a script calls
    /// Application.Quit, which sets Runner.Quitting. Passing "android" among the arguments runs the
    /// game as on Android.
    /// </summary>
    public static void Main(string[] args)
    {
        Start(args.Contains("android"));
        string line;
        while (!Runner.Quitting && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // When input is piped in, echoing each command puts it above the lines it caused, so
            // the printed transcript stays readable.
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            Command(line.Trim());
        }
    }

    /// <summary>Sets the platform and loads scene 0, as the program starts.</summary>
    public static void Start(bool android)
    {
        Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
        // The shop saves the chosen gun; its script is not part of this code, so the first gun is chosen.
        PlayerPrefs.SetString("GunName", "Sniper");
        // Builder has to be set first, because Runner.Load calls it to create the scene's objects.
        Runner.Builder = Build;
        Runner.Load(0);
    }

    /// <summary>Runs one typed command, then at least one frame; prints a line for what it can't run.</summary>
    public static void Command(string line)
    {
        // Splitting into at most two parts keeps the spaces inside the argument, so "axis
        // Horizontal 5" gives the command "axis" and the argument "Horizontal 5".
        string[] words = line.Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
                // Find only sees objects that are active in the hierarchy, so a button inside a
                // hidden dialog is reported as missing rather than tapped.
                Button button = GameObject.Find(arg)?.GetComponent<Button>();
                if (button == null) { Console.WriteLine("No active button " + arg); return; }
                button.onClick.Invoke();
                break;
            case "key":
                if (!Enum.TryParse(arg, out KeyCode key)) { Console.WriteLine("No key " + arg); return; }
                // The key is held for exactly one step and then released, so GetKey sees it in a
                // single frame. The return skips the shared step at the end.
                Runner.Keys.Add(key);
                Runner.Step(Frame);
                Runner.Keys.Remove(key);
                return;
            case "axis":
                string[] axis = arg.Split(' ');
                // The value is never reset. It stays in Runner.Axes for every later step until
                // another axis command changes it.
                if (axis.Length != 2 || !float.TryParse(axis[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value)) { Console.WriteLine("Usage: axis NAME VALUE"); return; }
                Runner.Axes[axis[0]] = value;
                break;
            case "wait":
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) { Console.WriteLine("Usage: wait SECONDS"); return; }
                // Steps of Frame run until at least the given seconds have passed or a script
                // quits. A value of 0 or less runs no step at all.
                for (float t = 0; t < seconds && !Runner.Quitting; t += Frame) Runner.Step(Frame);
                return;
            case "destroy":
                GameObject target = GameObject.Find(arg);
                if (target == null) { Console.WriteLine("No active object " + arg); return; }
                // The object and its children leave Runner.Objects at once, and the step that
                // follows lets the scripts see that they are gone.
                UnityEngine.Object.Destroy(target);
                break;
            case "gizmos":
                Runner.DrawGizmos();
                break;
            case "show":
                // Only roots start a walk, because Show descends into the children itself. The
                // list is copied before printing starts.
                foreach (GameObject root in Runner.Objects.Where(o => o.transform.parent == null).ToList()) Show(root.transform, "");
                break;
            default:
                Console.WriteLine("Unknown command " + line);
                return;
        }
        // Commands that break out of the switch end here with one step, so each of them moves game
        // time on.
        Runner.Step(Frame);
    }

    // Prints an active object and its active children, each with what the player sees or hears on it.
    static void Show(Transform t, string indent)
    {
        GameObject go = t.gameObject;
        // An inactive object hides its whole subtree, as it would for the player.
        if (!go.activeSelf) return;
        string line = indent + go.name;
        if (go.GetComponent<Text>() is Text text) line += " \"" + text.text + "\"";
        if (go.GetComponent<Image>() is Image image) line += " sprite " + image.sprite?.name + " " + image.material.color;
        // The rotation is printed only when it differs from identity in some component.
        if (!t.localRotation.Equals(Quaternion.identity)) line += " rotation " + t.localRotation;
        if (go.GetComponent<AudioSource>() is AudioSource audio && audio.isPlaying) line += " playing " + audio.clip?.name;
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
    }

    /// <summary>Builds scene n's objects, with the scripts attached and their fields wired.</summary>
    public static void Build(int scene)
    {
        // Scene 0 is the main menu: a camera holding the menu script and an audio source, a splash
        // image, an inactive menu panel with four buttons, and an inactive exit dialog.
        if (scene == 0)
        {
            GameObject camera = Make("Main Camera");
            camera.AddComponent<AudioSource>();
            MainMenuScene menu = camera.AddComponent<MainMenuScene>();
            menu.click = new AudioClip { name = "click" };
            menu.spriterenderer = Make("Splash").AddComponent<Image>();
            menu.spriterenderer.sprite = new Sprite { name = "splash" };
            menu.Mainmenu = Make("Mainmenu", null, false);
            Transform panel = Make("Panel", menu.Mainmenu.transform).transform;
            Make("Background", panel).AddComponent<Image>().sprite = new Sprite { name = "background" };
            Make("Title", panel).AddComponent<Text>().text = "Sniper Shooter";
            Make("Loading", panel, false).AddComponent<Text>().text = "Loading...";
            Transform buttons = Make("Buttons", panel).transform;
            // A tap on Play runs Loading_event and then Playbutton, in that order.
            Tap("Play", buttons, () => { menu.Loading_event(); menu.Playbutton(); });
            Tap("MoreApps", buttons, menu.MoreAppsLink);
            Tap("RateUs", buttons, menu.Button_Rateus);
            Tap("Exit", buttons, menu.Exitbutton);
            menu.ExitDialoge = Make("ExitDialog", null, false);
            Tap("Yes", menu.ExitDialoge.transform, menu.Onyesclick);
            Tap("No", menu.ExitDialoge.transform, menu.On_noClick);
        }
        else if (scene == 1)
        {
            GameObject camera = Make("Main Camera");
            camera.AddComponent<AudioSource>();
            LevelSelectionScript selection = camera.AddComponent<LevelSelectionScript>();
            selection.Click = new AudioClip { name = "click" };
            selection.levelImage = Make("LevelImage").AddComponent<Image>();
            selection.locks = new Transform[5];
            selection.levelsprites = new Sprite[5];
            // foreach gives each lambda its own i, so tapping Level1 calls CheckLevelIslocked(0)
            // and tapping Level5 calls CheckLevelIslocked(4).
            foreach (int i in Enumerable.Range(0, 5))
            {
                Button level = Tap("Level" + (i + 1), null, () => selection.CheckLevelIslocked(i));
                // Each lock is the first child of its level button and starts inactive. The tests
                // read the locked state from it.
                selection.locks[i] = Make("Lock", level.transform, false).transform;
                selection.levelsprites[i] = new Sprite { name = "level" + (i + 1) };
            }
            Tap("Select", null, selection.Select);
            Tap("Back", null, selection.Back);
            selection.Loading = Make("Loading", null, false);
            selection.objective = Make("Objective", null, false).transform;
            Make("ObjectiveText", selection.objective).AddComponent<Text>();
            Tap("OK", selection.objective, selection.Button_ok);
        }
        else if (scene == 2)
        {
            // No object is built, so loading scene 2 leaves an empty scene.
            Console.WriteLine("Scene 2 is the shop, whose script is not part of this code.");
        }
        else
        {
            GameObject camera = Make("Main Camera");
            camera.AddComponent<AudioSource>();
            GameManager game = camera.AddComponent<GameManager>();
            game.button_clicksound = new AudioClip { name = "click" };
            game.battle_sound = new AudioClip { name = "battle" };
            game.pointsound = new AudioClip { name = "point" };
            game.gameOverSound = new AudioClip { name = "gameover" };
            game.gameCompleteimage = new Sprite { name = "complete" };
            // A null action adds no listener, so these buttons do nothing until some script adds
            // one.
            game.Pause_button = Tap("Pause", null, null);
            game.text_kill = Make("KillText").AddComponent<Text>();
            game.pointcounter = Make("PointCounter").AddComponent<Text>();
            // The timer text is not stored in any field of the GameManager.
            Make("TimerText").AddComponent<Text>();
            game.game_pause_dialog = Make("PauseDialog", null, false);
            Transform pause = game.game_pause_dialog.transform;
            game.Resume_button = Tap("Resume", pause, null);
            game.Restart_gamepause = Tap("RestartPause", pause, null);
            game.Mainmenu_pause = Tap("MainMenuPause", pause, null);
            game.game_over_dialog = Make("GameOverDialog", null, false);
            game.game_over_dialog.AddComponent<Image>().sprite = new Sprite { name = "gameover" };
            Transform info = Make("Info", game.game_over_dialog.transform).transform;
            Make("TimeText", info).AddComponent<Text>();
            Make("KillsText", info).AddComponent<Text>();
            Transform buttons = Make("Buttons", game.game_over_dialog.transform).transform;
            game.Next_button = Tap("Next", buttons, null);
            game.Restart_gameOver = Tap("RestartOver", buttons, null);
            game.Mainmenu_gameover = Tap("MainMenuOver", buttons, null);
            // Both guns start inactive, with Sniper at index 0 and Rifle at index 1. The level
            // test expects Sniper, the saved gun, to be active after loading.
            game.weapons = new[] { "Sniper", "Rifle" }.Select(n => Make(n, null, false).AddComponent<GunWalkEffect>().transform).ToArray();
            // Scene 3 gets enemies[0] = 4 enemies and scene 7 gets enemies[4] = 12. A scene above
            // 7 is past the table and throws IndexOutOfRangeException.
            for (int i = 1; i <= enemies[scene - 3]; i++) Make("Enemy" + i).tag = "Enemies";
            Transform path = Make("Path").AddComponent<PathShow>().transform;
            // i % 2 * 5 alternates z, which puts the nodes at (10, 0, 5), (20, 0, 0) and (30, 0,
            // 5).
            for (int i = 1; i <= 3; i++) Make("Node" + i, path).transform.position = new Vector3(i * 10, 0, i % 2 * 5);
        }
    }

    /// <summary>
    /// The GameObject constructor adds the object to Runner.Objects, so everything made here is
    /// reachable by Find and by the frame loop.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    static Button Tap(string name, Transform parent, Action onClick)
    {
        Button button = Make(name, parent).AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }
}
