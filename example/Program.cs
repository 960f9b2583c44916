// The start: it does Unity's part for the game's scripts on the stand-ins of stubs/. It builds the
// two scenes that the scripts load, takes the player's tilt and taps from standard input, one
// command a line, and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Each tap word calls one nietoSkrpt method. Command runs it only while a GameObject named the
    /// word plus "Btn" is active in the hierarchy, and these keys also make up the usage text.
    /// </summary>
    static readonly Dictionary<string, Action<nietoSkrpt>> buttons = new Dictionary<string, Action<nietoSkrpt>>
    {
        ["start"] = bat => bat.Zacznij(),
        ["ok"] = bat => bat.TimeScale(),
        ["fast"] = bat => bat.Szybko(),
        ["walk"] = bat => bat.IdzLec(),
        ["down"] = bat => bat.LookDown(),
        ["back"] = bat => bat.LookBack(),
        ["wings"] = bat => bat.OtworzSkrzydla(),
        ["next"] = bat => bat.Next(),
        ["leaders"] = bat => bat.OpenLiders(),
        ["more"] = bat => bat.Wiecej(1),
    };

    /// <summary>
    /// Holds the last state printed for each text, screen object and Animator, so Show prints only
    /// changes. Start clears it because the previous run's objects are gone.
    /// </summary>
    static readonly Dictionary<UnityEngine.Object, string> seen = new Dictionary<UnityEngine.Object, string>();

    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "save");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    /// <summary>The save folder is Application.persistentDataPath; the game opens on "glowna".</summary>
    public static void Start(string saveFolder)
    {
        Engine.Reset();
        seen.Clear();
        Directory.CreateDirectory(saveFolder);
        Application.persistentDataPath = saveFolder;
        Engine.RegisterScene("glowna", Scenes.Glowna);
        Engine.RegisterScene("jama", Scenes.Jama);
        // RegisterAsset keeps each effect outside Engine.objects, so it is neither run nor
        // printed, and every copy made from it carries samoZniszczSkrpt.
        foreach (string effect in new[] { "wybuchSwietlik", "wybuchOwoc", "wybuchLarwa" })
        {
            GameObject asset = new GameObject(effect);
            asset.AddComponent<samoZniszczSkrpt>();
            Engine.RegisterAsset(effect, asset);
        }
        UnityEngine.SceneManagement.SceneManager.LoadScene("glowna");
        Frame();
    }

    /// <summary>wait S, tilt X Z or tap B.</summary>
    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Every word after the first becomes a number read with a dot as the decimal sign,
        // whatever the machine's culture, or NaN, which the checks below reject.
        float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
        if (words.Length == 2 && words[0] == "wait" && numbers[0] >= 0)
        {
            // Waits whole frames of 0.02 s, rounded: "wait 1" runs 50 frames and "wait 0.5" runs
            // 25. The game clock moves only 0.02 times Time.timeScale per frame, so at timeScale 0
            // frames still run while it stands still.
            for (int frame = (int)Math.Round(numbers[0] / Engine.FrameSeconds); frame > 0; frame--)
            {
                Frame();
            }
        }
        else if (words.Length == 3 && words[0] == "tilt" && !numbers.Any(float.IsNaN))
        {
            Input.acceleration = new Vector3(numbers[0], 0, numbers[1]);
        }
        else if (words.Length == 2 && words[0] == "tap" && buttons.ContainsKey(words[1]))
        {
            GameObject button = Scenes.Find(words[1] + "Btn");
            // activeInHierarchy is false while any parent panel is hidden, so a button counts as
            // on screen only together with its whole panel.
            if (button == null || !button.activeInHierarchy)
            {
                Console.WriteLine(words[1] + " is not on the screen");
                return;
            }
            buttons[words[1]](Scenes.Find("nieto").GetComponent<nietoSkrpt>());
        }
        else if (words.Length > 0)
        {
            Console.WriteLine("not a command: " + line + " (wait S, tilt X Z, tap " + string.Join("|", buttons.Keys) + ")");
        }
    }

    /// <summary>Runs one frame and prints each text that changed, each screen object shown or hidden and the bat's wings.</summary>
    static void Frame()
    {
        Engine.Frame();
        // Screen objects are those with a RectTransform, which Scenes gives to panels, pictures
        // and labels, plus the cameras by name. Buttons made by Scenes.Buttons have none and are
        // never printed.
        foreach (GameObject screen in Engine.objects.Where(o => o.GetComponent<RectTransform>() != null || Scenes.Cameras.Contains(o.name)))
        {
            Text text = screen.GetComponent<Text>();
            if (text == null)
            {
                // With "hidden" as the unseen state, an object that starts hidden prints nothing
                // until it is first shown.
                Show(screen, screen.activeInHierarchy ? "shown" : "hidden", " ", "hidden");
            }
            else
            {
                // A label prints only when its text changes, whether shown or not. Line breaks
                // become spaces so each change stays on one output line.
                Show(text, text.text.Replace('\n', ' '), ": ", "");
            }
        }
        Animator wings = Scenes.Find("cialo")?.GetComponent<Animator>();
        if (wings != null)
        {
            Show(wings, wings.GetBool("zwin") ? "folded" : "open", " wings ", "open");
        }
    }

    static void Show(UnityEngine.Object thing, string now, string separator, string unseen)
    {
        if ((seen.TryGetValue(thing, out string before) ? before : unseen) != now)
        {
            Console.WriteLine($"{Time.time:F2} {thing.name}{separator}{now}");
        }
        seen[thing] = now;
    }
}
