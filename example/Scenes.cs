// The two scenes that the scripts load, "glowna" and "jama", built in code as Unity would load
// them: blank objects with the components the scripts reach for, and every field that a script
// reads set, by hand or, where an object bears the field's name, by that name. The bat starts
// heading +z; each level's targets lie straight ahead of it, below the owl's height 8.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Common makes these at the bat's height with no RectTransform, and Program.Frame prints their
    /// shown and hidden state by these names.
    /// </summary>
    public static readonly string[] Cameras = { "cam", "startCam", "cam2", "downCam", "backCam", "actioncam" };

    /// <summary>
    /// Returns the first match in creation order, or null. Destroyed objects have left
    /// Engine.objects, so they are not found.
    /// </summary>
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

    public static void Glowna()
    {
        Console.WriteLine($"{Time.time:F2} scene glowna");
        // Height 1, with introPanel and startCam shown instead of the menu and cam.
        GameObject bat = Common(1, true);
        GameObject home = Script<jaskiniaSkrpt>(Body("jaskinia", 0, 4, 14, 5, true), "nietop", bat);
        GameObject checkBird = Body("checkBird", 0, 1, 16, 0.5f, true, "checkBird", home);
        Script<jaskiniaSkrpt>(Body("nowyDom", 0, 1, 30, 1.5f, true), "mala", true, "nietop", bat);
        // A sphere of radius 1000 centred 1000 below, so its top is the plane y = 0. The bat's 0.5
        // collider at (0, 1, 0) is 1001 from the centre against a sum of 1000.5, so they touch
        // only once the bat's centre drops below y 0.5.
        Body("ziemia", 0, -1000, 0, 1000, false, "gora");
        Body("skala", 6, 1, 6, 1, false, "gora");

        for (int i = 0; i < 5; i++)
        {
            Hide(Fly("caveFlies", 0, 11 + 2 * i, false, null));
        }

        // The parent is hidden before its children are added, so the checkpoints' scripts are not
        // awoken until raceCheckpoints is shown. Wake then reaches them through the children.
        GameObject race = Hide(Make("raceCheckpoints", 0, 1, 25, null));
        for (int i = 0; i < 11; i++)
        {
            // Eleven points on a circle of radius 5 around (0, 1, 25). i = 0 sits at z 20, nearest
            // the bat, each next one is a further 360/11 degrees (about 32.7) round, and each gets
            // its index as wlasnyNr.
            float angle = 2 * MathF.PI * i / 11;
            Script<checkPntSkrpt>(Body("checkPoints", 5 * MathF.Sin(angle), 1, 25 - 5 * MathF.Cos(angle), 0.5f, true, "Untagged", race), "wlasnyNr", i);
        }
        Hide(Script<swietlikWyscigSkrpt>(Body("raceFireFly", 0, 1, 20, 0.3f, true, "swietlik")));
        // Rival takes x and then z, so these three sit at (-4, 1, 1), (4, 1, 1) and (0, 1, -4),
        // all with number 0.
        Hide(Rival("raceBats", -4, 1, 0));
        Hide(Rival("raceBats", 4, 1, 0));
        Hide(Rival("raceBats", 0, -4, 0));

        for (int i = 0; i < 3; i++)
        {
            Hide(Script<owocSkrpt>(Body("owoce", 0, 1, 22 + 2 * i, 0.3f, true, "owoc"), "czas", 0.02f));
        }

        GameObject bird = Body("ptak", 0, 1, 16, 0.4f, true, "bird");
        bird.AddComponent<AudioSource>();
        Script<birdSkrpt>(bird, "checkPoint", checkBird.transform);
        // Both bird scripts are added while the bird is still active, so their Awake runs at once.
        // Hide only holds back Start, Update and physics messages until it is shown.
        Hide(Script<birdTrigSkrpt>(bird, "bird", bird));

        GameObject horse = Hide(Body("konObj", 0, 0.5f, 8, 1.5f, true, "kon"));
        foreach ((float x, float z) in new[] { (-0.8f, 7f), (0.8f, 7f), (-0.8f, 9f), (0.8f, 9f) })
        {
            Body("kopyto", x, 0.1f, z, 0.2f, false, "kopyto", horse);
        }

        Make("pozycjaStartowa", 0, 1, 0, null);
        Hide(Tunnel("czujnikTunele", 10, 1));

        GameObject carriage = Hide(Make("powozObj", 0, 1, 20, null));
        for (int i = 0; i < 6; i++)
        {
            Body(i == 2 ? "owocSrodkowy" : "owocPowoz", 0, 1, 15 + 2 * i, 0.3f, true, "owoc", carriage);
        }
        Body("facet", 1.5f, 1, 20, 0.5f, false, "facet", carriage);

        Make("kamien1wrota", -1, 1, 6, null);
        Make("kamien2wrota", 1, 1, 6, null);
        for (int i = 0; i < 4; i++)
        {
            Hide(Fly("swietlikiJaskinia2", 0, 8 + 2 * i, true, null));
        }

        GameObject nest = Hide(Make("gniazdoObj", 0, 1, 13, null));
        for (int i = 0; i < 3; i++)
        {
            Script<larwaSkrpt>(Body("jajko", 0, 1, 11 + 2 * i, 0.5f, true, "larwa", nest));
        }

        GameObject finalRace = Hide(Make("fliesFruitObj", 0, 1, 10, null));
        for (int i = 0; i < 3; i++)
        {
            // Flies at z 6, 22 and 38 and owocMucha at 14, 30 and 46, made under the hidden parent
            // and so not yet awoken.
            Fly("mucha", 0, 6 + 16 * i, false, finalRace);
            Body("owocMucha", 0, 1, 14 + 16 * i, 0.3f, true, "swietlik", finalRace);
            // wrog1 starts at (-5, 1, 0), wrog2 at (5, 1, 0) and wrog3 at (0, 1, -5), numbered 1
            // to 3. Each is made at the root, so it is awoken, and only then moved under the
            // hidden finalRace, keeping its world position.
            Rival("wrog" + (i + 1), i == 2 ? 0 : 10 * i - 5, i == 2 ? -5 : 0, i + 1).transform.SetParent(finalRace.transform);
        }
        // Runs last, once every object of the scene exists, so each name can be found.
        Wire();
    }

    public static void Jama()
    {
        Console.WriteLine($"{Time.time:F2} scene jama");
        GameObject bat = Common(0.5f, false);
        Make("pozycjaStartowa", 0, 0.5f, 0, null);
        for (int i = 0; i < 15; i++)
        {
            // Fifteen at z 3, 5.5 and on up to 38, just short of the exit at z 42.
            Script<larwaSkrpt>(Body("larwaJama", 0, 0.5f, 3 + 2.5f * i, 0.5f, true, "larwa"));
        }
        foreach (float x in new[] { -3f, 3f })
        {
            // A solid collider tagged like the hooves, starting 100 ahead, with the bat as cel.
            GameObject scorpion = Body("skorpion", x, 0, 100, 0.4f, false, "kopyto");
            scorpion.AddComponent<NavMeshAgent>().speed = 2;
            Script<scorpioSkrpt>(scorpion, "cel", bat);
        }
        Tunnel("wyjscie", 42, 0.5f);
        Find("menuTytulTxt").GetComponent<Text>().text = Find("koniecTytulTxt").GetComponent<Text>().text = "Glowing Maggots";
        Wire();
    }

    /// <summary>ZapisGry, the cameras and light, the screen and the bat with its body, bite triggers and owl.</summary>
    static GameObject Common(float y, bool intro)
    {
        new GameObject("ZapisGry").AddComponent<ZapisGry>();
        foreach (string name in Cameras)
        {
            // Only one camera starts active: startCam with the intro, cam otherwise.
            Make(name, 0, y, 0, null).SetActive(name == (intro ? "startCam" : "cam"));
        }
        Find("startCam").AddComponent<Animation>();
        Make("spotLight", 0, 5, 0, null);

        UI("introPanel", null, intro).AddComponent<Image>();
        Label("introTxt", null);
        GameObject menu = UI("startPanel", null, !intro);
        Label("menuTytulTxt", menu);
        Label("menuTxt", menu);
        // Plain objects named start, wings or more plus "Btn" under the panel. Program taps them
        // only while the panel is shown.
        Buttons(menu, "start", "wings", "more");
        foreach (string pic in new[] { "jaskPic", "firefliesPic", "fruitPic", "ptakPic", "flachaPic", "larwaPic", "powozPic", "jask2Pic", "gniazdoPic", "fliesFruitPic" })
        {
            UI(pic, menu, false);
        }
        GameObject game = UI("graPanel", null, false);
        Buttons(game, "fast", "walk", "down", "back");
        foreach (string label in new[] { "fasttxt", "ilosc", "ilosc1", "ilosc2", "ilosc3", "iloscPtak" })
        {
            Label(label, game);
        }
        foreach (string icon in new[] { "fireflyIkona", "owocIkona", "ptakIkona", "nietoIkona", "flachaIkona", "flachaPasek", "larwaIkona", "jajkoIkona", "nieto1Ikona", "nieto2Ikona", "nieto3Ikona", "zycieLarwy" })
        {
            UI(icon, game, false);
        }
        GameObject end = UI("koniecPanel", null, false);
        Label("koniecTytulTxt", end);
        Label("koniecTxt", end);
        Buttons(end, "next");
        Buttons(UI("instrukcjePanel", null, false), "ok");
        // sowaPanel is active but sits under the hidden sowaPic, so it appears only when sowaPic
        // does.
        UI("sowaPanel", UI("sowaPic", null, false), true);
        // Unlike the other buttons this is a UI element, so Program prints when it is shown.
        UI("leadersBtn", null, false);

        GameObject bat = Body("nieto", 0, y, 0, 0.5f, false, "Player");
        bat.AddComponent<AudioSource>();
        bat.AddComponent<Rigidbody>();
        GameObject body = Make("cialo", 0, y, 0, bat);
        body.AddComponent<Animator>();
        // Bite triggers behind the bat (tyl, back = true) and ahead of it (przod). As children of
        // the bat's Rigidbody they never meet the bat's own collider or each other.
        foreach ((string name, float z, float radius, bool back) in new[] { ("tyl", -0.2f, 0.25f, true), ("przod", 1f, 0.4f, false) })
        {
            GameObject bite = Body(name, 0, y, z, radius, true, "Untagged", bat);
            bite.AddComponent<AudioSource>();
            Script<nietoTrigSkrpt>(bite, "back", back, "nietop", bat, "iloscTxt", Find("ilosc").GetComponent<Text>());
        }
        Hide(Script<sowaSkrpt>(Make("sowaObj", 0, y + 1.5f, 0.5f, bat), "nietoCialo", body));
        return Script<nietoSkrpt>(bat);
    }

    static GameObject Make(string name, float x, float y, float z, GameObject parent)
    {
        GameObject made = new GameObject(name);
        // The parent is set first, so the position given is stored as a world position.
        made.transform.SetParent(parent?.transform);
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    static GameObject Hide(GameObject hidden)
    {
        hidden.SetActive(false);
        return hidden;
    }

    static GameObject Body(string name, float x, float y, float z, float radius, bool trigger, string tag = "Untagged", GameObject parent = null)
    {
        GameObject body = Make(name, x, y, z, parent);
        body.tag = tag;
        Collider collider = body.AddComponent<Collider>();
        collider.radius = radius;
        collider.isTrigger = trigger;
        return body;
    }

    static GameObject UI(string name, GameObject parent, bool shown)
    {
        GameObject element = Make(name, 0, 0, 0, parent);
        element.AddComponent<RectTransform>();
        element.SetActive(shown);
        return element;
    }

    static void Label(string name, GameObject parent)
    {
        GameObject label = UI(name, parent, true);
        label.AddComponent<AudioSource>();
        label.AddComponent<Text>();
    }

    static void Buttons(GameObject panel, params string[] names)
    {
        foreach (string name in names)
        {
            Make(name + "Btn", 0, 0, 0, panel);
        }
    }

    static GameObject Fly(string name, float x, float z, bool shy, GameObject parent) =>
        Script<swietlikSkrpt>(Body(name, x, 1, z, 0.3f, true, "swietlik", parent), "drugi", shy);

    static GameObject Rival(string name, float x, float z, int number)
    {
        GameObject rival = Body(name, x, 1, z, 0.4f, false);
        GameObject body = Make("cialoWroga", x, 1, z, rival);
        body.AddComponent<Animator>();
        return Script<nietoWrogSkrpt>(rival, "cialo", body, "numer", number);
    }

    static GameObject Tunnel(string name, float z, float y) =>
        Script<TunnelSensor>(Body(name, 0, y, z, 1, true), "startkoniecPanel", Find("startPanel"), "startPanelTxt", Find("menuTxt").GetComponent<Text>());

    /// <summary>Adds the script and sets the named fields, given as name, value pairs.</summary>
    static GameObject Script<T>(GameObject owner, params object[] fields) where T : MonoBehaviour, new()
    {
        // On an active object AddComponent already runs Awake, so Awake sees the fields below
        // still unset. Start, on the next frame, sees both these fields and Wire's.
        T script = owner.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            // A wrong field name makes GetField return null, so this line throws. An odd count of
            // arguments runs past the end of the array.
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, fields[i + 1]);
        }
        return owner;
    }

    /// <summary>Each field still unset gets the object, or all the objects in order, that bear its name.</summary>
    static void Wire()
    {
        ILookup<string, GameObject> byName = Engine.objects.ToLookup(o => o.name);
        foreach (MonoBehaviour script in Engine.objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
        {
            // DeclaredOnly: fields inherited from a base script class are never wired.
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                List<GameObject> named = byName[field.Name].ToList();
                // Fields already set by Script are kept. Value-type fields such as bool or float
                // are never null, so they are never wired.
                if (field.GetValue(script) != null || named.Count == 0)
                {
                    continue;
                }
                // A Transform[] field named checkPoints, for example, would get all eleven
                // checkpoint transforms, i = 0 first. A Text field gets the Text on the first
                // object of its name.
                object value = field.FieldType == typeof(GameObject) ? named[0]
                    : field.FieldType == typeof(Text) ? named[0].GetComponent<Text>()
                    : field.FieldType == typeof(Transform) ? named[0].transform
                    : field.FieldType == typeof(GameObject[]) ? named.ToArray()
                    : field.FieldType == typeof(Transform[]) ? named.Select(o => o.transform).ToArray()
                    : null;
                // Other field types, and a Text field whose object has no Text, stay unset.
                if (value != null)
                {
                    field.SetValue(script, value);
                }
            }
        }
    }
}
