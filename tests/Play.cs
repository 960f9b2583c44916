// Test helper: plays the game through the example's own start, scenes and input.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static string Folder;

    /// <summary>Starts the example on a new save folder, holding a save of that level when level is above 0.</summary>
    public static void Start(int level, int rekord = 0)
    {
        Folder = Path.Combine(Path.GetTempPath(), "bats-" + Guid.NewGuid());
        Directory.CreateDirectory(Folder);
        if (level > 0)
        {
            File.WriteAllText(Path.Combine(Folder, "pS16.xml"), $"<MonsterCollection><rekord>{rekord}</rekord><muzaJest>true</muzaJest><dzwiekJest>true</dzwiekJest><poziom>{level}</poziom></MonsterCollection>");
        }
        Program.Start(Folder);
    }

    /// <summary>Starts the level, plays its intro and taps start, and ok on level 1.</summary>
    public static void Begin(int level, int rekord = 0)
    {
        Start(level, rekord);
        Do("wait 14", "tap start", "wait 2", "tap ok");
    }

    public static void Do(params string[] commands) => Array.ForEach(commands, Program.Command);

    /// <summary>What the example prints while it plays the commands.</summary>
    public static string Output(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Do(commands);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>Whether the printed label counted 1, 2 and on to last in that order.</summary>
    public static bool CountedUp(string printed, string label, int last) =>
        Enumerable.Range(1, last - 1).All(n => printed.IndexOf(label + ": " + n + "\n") < printed.IndexOf(label + ": " + (n + 1) + "\n"));

    public static GameObject Find(string name) => Scenes.Find(name);

    public static T Get<T>(string name) where T : class => Find(name).GetComponent<T>();

    public static string Text(string name) => Get<Text>(name).text;

    public static bool Shown(string name) => Find(name).activeInHierarchy;

    public static nietoSkrpt Bat => Get<nietoSkrpt>("nieto");

    public static Vector3 Position(string name) => Find(name).transform.position;

    public static void Put(string name, float x, float y, float z) => Find(name).transform.position = new Vector3(x, y, z);

    public static string Saved(string field) => XDocument.Load(Path.Combine(Folder, "pS16.xml")).Root.Element(field).Value;
}
