// The example: Unity's part. It registers the scene layouts, loads the Menu and turns typed lines
// into the player's clicks, keys and swipes, running the frames in between.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Feeds standard input to Host one line at a time until input ends or Quit is set; Quit is
    /// checked before each read.
    /// </summary>
    public static void Main()
    {
        Host.Start();
        string line;
        while (!Host.Quit && (line = Console.ReadLine()) != null)
        {
            Host.Execute(line);
        }
    }
}

public static class Host
{
    /// <summary>
    /// A frame is a sixtieth of a second, so 'wait 1' runs 60 frames.
    /// </summary>
    public const float FrameTime = 1f / 60f;

    public static bool Quit { get; private set; }

    static Host()
    {
        // Application.Quit raises quitting, so a script that quits ends Main's loop after the
        // current command.
        Application.quitting += () => Quit = true;
    }

    public static void Start()
    {
        Quit = false;
        // Layouts are registered before LoadScene names the Menu, so the Menu is in Engine's scene
        // list when asked for; one frame then runs before any command is read.
        Scenes.Register();
        SceneManager.LoadScene("Menu");
        Engine.Frame(FrameTime);
    }

    /// <summary>
    /// Runs one command line; a wrong line or a failure prints one error line.
    /// </summary>
    public static void Execute(string line)
    {
        try
        {
            Run(line);
        }
        catch (Exception e)
        {
            // Unknown commands, bad numbers and exceptions from scripts all end here, so one bad
            // line does not stop the loop in Main.
            Console.WriteLine("error: " + e.Message);
        }
    }

    public static void Run(string line)
    {
        // Runs of spaces count as one separator; a blank line gives no words, so FirstOrDefault
        // yields null and nothing runs.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Third word onward, rejoined with single spaces: 'click A.B x  y' gives 'x y'; with two
        // words or fewer it is null.
        string argument = words.Length > 2 ? string.Join(" ", words.Skip(2)) : null;
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            // A failed when-guard falls through to default, so 'wait' with no number or 'swipe up
            // now' throws unknown command.
            case "click" when words.Length > 1:
                Click(words[1], argument);
                break;
            case "select" when words.Length == 2:
                // Only an active object can be selected, because it is found through Active.
                EventSystem.current.currentSelectedGameObject = Active(words[1]);
                break;
            case "key" when words.Length > 1:
                Key(words[1], argument == null ? FrameTime : Seconds(argument));
                break;
            case "swipe" when words.Length == 2:
                Swipe(words[1]);
                break;
            case "wait" when words.Length == 2:
                Wait(Seconds(words[1]));
                break;
            case "show" when words.Length == 2:
                Console.WriteLine(Show(words[1]));
                break;
            case "prefs":
                Console.Write(File.Exists("PlayerPrefs.txt") ? File.ReadAllText("PlayerPrefs.txt") : "");
                break;
            default:
                throw new ArgumentException("unknown command: " + line);
        }
    }

    /// <summary>
    /// Calls a public method of the component of that type, an active one first, as a UI button
    /// wired to it does.
    /// </summary>
    public static void Click(string typeAndMethod, string argument)
    {
        string[] parts = typeAndMethod.Split('.');
        Type type = typeof(MenuScript).Assembly.GetType(parts[0]) ?? throw new ArgumentException("unknown type: " + parts[0]);
        // Active objects sort first because false orders before true, and scene order is kept
        // within each group, so an inactive object is used only when no active one has the
        // component.
        Component target = Engine.Objects.OrderBy(o => !o.activeInHierarchy).Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null) ?? throw new ArgumentException("no " + parts[0] + " in the scene");
        MethodInfo method = type.GetMethod(parts.Last()) ?? throw new ArgumentException("unknown method: " + typeAndMethod);
        // A method with parameters gets the typed argument, or null when none was typed.
        object[] arguments = method.GetParameters().Length == 0 ? null : new object[] { argument };
        // DoNotWrapExceptions lets a script's own exception reach Execute, so its message is
        // printed rather than a reflection wrapper's.
        method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        Wait(FrameTime);
    }

    public static void Key(string key, float seconds)
    {
        // At least one frame: 0.5 s gives 30 frames, and 0.001 s rounds to 0 and is raised to 1.
        int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
        for (int frame = 0; frame < frames; frame++)
        {
            // The key is in the first list only on the first frame, and in the second list on
            // every frame.
            Input.SetFrame(frame == 0 ? new[] { key } : new string[0], new[] { key });
            Engine.Frame(FrameTime);
        }
        // Both lists are emptied afterwards, so frames run by later commands do not see the key.
        Input.SetFrame(new string[0], new string[0]);
    }

    public static void Swipe(string direction)
    {
        switch (direction)
        {
            case "up":
                Drag(0f, 100f);
                break;
            case "down":
                Drag(0f, -100f);
                break;
            case "left":
                Drag(-100f, 0f);
                break;
            case "right":
                Drag(100f, 0f);
                break;
            default:
                throw new ArgumentException("unknown direction: " + direction);
        }
    }

    /// <summary>
    /// A finger put down on the touch screen, moved by (x, y) pixels, and lifted.
    /// </summary>
    public static void Drag(float x, float y)
    {
        Vector2 start = new Vector2(300f, 300f);
        Vector2 end = new Vector2(start.x + x, start.y + y);
        // Began, Moved and Ended each get a frame of their own, three frames in all.
        Input.SetFrame(new string[0], new string[0], new Touch { position = start, phase = TouchPhase.Began });
        Engine.Frame(FrameTime);
        Input.SetFrame(new string[0], new string[0], new Touch { position = end, phase = TouchPhase.Moved });
        Engine.Frame(FrameTime);
        Input.SetFrame(new string[0], new string[0], new Touch { position = end, phase = TouchPhase.Ended });
        Engine.Frame(FrameTime);
        Input.SetFrame(new string[0], new string[0]);
    }

    public static void Wait(float seconds)
    {
        // May run no frames at all: 0.005 s rounds to 0 and a negative time skips the loop, unlike
        // Key.
        for (int frame = (int)Math.Round(seconds / FrameTime); frame > 0; frame--)
        {
            Engine.Frame(FrameTime);
        }
    }

    /// <summary>
    /// The object, active or not, with what its components show.
    /// </summary>
    public static string Show(string name)
    {
        // Searches every loaded object, so an inactive one can be shown; with duplicate names the
        // first in Engine.Objects wins.
        GameObject target = Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);
        string shown = name + ": " + (target.activeInHierarchy ? "active" : "inactive") + ", position " + target.transform.position + ", scale " + target.transform.localScale;
        Text text = target.GetComponent<Text>();
        Image image = target.GetComponent<Image>();
        Renderer renderer = target.GetComponent<Renderer>();
        MeshFilter meshFilter = target.GetComponent<MeshFilter>();
        Button button = target.GetComponent<Button>();
        Slider slider = target.GetComponent<Slider>();
        AudioSource audio = target.GetComponent<AudioSource>();
        ParticleSystem particles = target.GetComponent<ParticleSystem>();
        shown += text == null ? "" : ", text \"" + text.text + "\"";
        shown += image == null ? "" : ", sprite " + image.sprite?.name;
        shown += renderer == null ? "" : ", material " + renderer.material?.name + (renderer.enabled ? "" : ", hidden");
        shown += meshFilter == null ? "" : ", mesh " + meshFilter.mesh?.name;
        shown += button == null ? "" : ", interactable " + button.interactable;
        // Two decimals with a dot whatever the system culture: 0.5 prints as 0.50.
        shown += slider == null ? "" : ", value " + slider.value.ToString("0.00", CultureInfo.InvariantCulture);
        shown += audio == null ? "" : ", playing " + audio.isPlaying;
        shown += particles == null ? "" : ", playing " + particles.isPlaying;
        return shown;
    }

    static GameObject Active(string name)
    {
        return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
    }

    static float Seconds(string text)
    {
        // The invariant culture reads a dot as the decimal point; text that is not a number throws
        // FormatException, which Execute prints.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }
}
