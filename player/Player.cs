// The player: does the host's part that Unity would. It builds the two scenes that the scripts
// imply (shared/JOBS.md), with a blank placeholder for every texture, skin and clip that the
// Inspector would set, starts with scene 0 and plays frames from typed commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Player
{
    /// <summary>
    /// An animal's index here is its index in animalTexture and Animals3D as Scene1 builds them, so
    /// index 1, Bear, is the list's second cell.
    /// </summary>
    public static readonly string[] Titles =
    {
        "Alligator", "Bear", "Cheetah", "Dolphin", "Elephant", "Flamingo", "Giraffe", "Hippopotamus", "Iguana",
        "Jaguar", "Kangaroo", "Lion", "Monkey", "Narwhal", "Octopus", "Penguin", "Quail", "Red Panda", "Snake",
        "Tiger", "Umbrella Bird", "Vulture", "Walrus", "X-ray Tetra", "Yak", "Zebra",
    };

    public static void Main(string[] args)
    {
        Application.dataPath = FindAssets();
        // Arguments go in flag and value pairs; an unknown flag is skipped along with its value,
        // and an unpaired last word is ignored. For example, --screen 800x600 sets width 800 and
        // height 600.
        for (var i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--screen")
            {
                var size = args[i + 1].Split('x');
                Screen.width = int.Parse(size[0]);
                Screen.height = int.Parse(size[1]);
            }
            else if (args[i] == "--data") Application.dataPath = Path.GetFullPath(args[i + 1]);
        }
        // Scene 0 is built before any input is read, but its Start methods wait for the first
        // frame that a command runs.
        Start();
        Run(Console.In);
    }

    /// <summary>The Assets folder of the project that this player was built in.</summary>
    public static string FindAssets()
    {
        // Climbs from the program's folder to the first ancestor that holds an Assets folder; if
        // there is none, the relative path Assets is used, which resolves against the working
        // directory.
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "Assets"))) dir = dir.Parent;
        return dir == null ? "Assets" : Path.Combine(dir.FullName, "Assets");
    }

    public static void Start()
    {
        // A scene's index in this array is the number that Application.LoadLevel asks for.
        PlayerLoop.scenes = new Action[] { Scene0, Scene1 };
        PlayerLoop.LoadLevel(0);
    }

    /// <summary>One command a line, until the input ends or the game quits.</summary>
    public static void Run(TextReader input)
    {
        string line;
        // Quit is checked before each read, so the lines after the one that quit are left unread.
        while (!PlayerLoop.quit && (line = input.ReadLine()) != null)
        {
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            switch (w[0])
            {
                case "wait":
                    // Seconds become whole frames at the fixed step: wait 0.5 at 1/60 s is 30
                    // frames, and wait 0 runs none. Quitting ends the wait early.
                    for (var n = (int)Math.Round(Number(w[1]) / Time.deltaTime); n > 0 && !PlayerLoop.quit; n--) Frame();
                    break;
                case "touch":
                    // The words after the command go in threes of phase, x and y, one Touch for
                    // each three, all in one frame. The phase ignores case, and words short of a
                    // full three are dropped.
                    Frame(Enumerable.Range(0, (w.Length - 1) / 3).Select(i => new Touch
                    {
                        phase = Enum.Parse<TouchPhase>(w[1 + 3 * i], true),
                        position = new Vector2(Number(w[2 + 3 * i]), Number(w[3 + 3 * i])),
                    }).ToArray());
                    break;
                case "tap":
                    // A tap is given in GUI coordinates, with the origin at the top left, and is
                    // flipped for touches: tap 100 100 on a 768-high screen touches (100, 668).
                    // Two frames run, Began then Ended, and only the second carries the GUI click.
                    var gui = new Vector2(Number(w[1]), Number(w[2]));
                    var at = new Vector2(gui.x, Screen.height - gui.y);
                    Frame(new[] { new Touch { phase = TouchPhase.Began, position = at } });
                    Frame(new[] { new Touch { phase = TouchPhase.Ended, position = at } }, click: gui);
                    break;
                case "key":
                    Frame(key: w[1]);
                    break;
                case "mousedown":
                    Frame(mouseTarget: w[1], mouseMessage: "OnMouseDown");
                    break;
                case "mouseup":
                    Frame(mouseTarget: w[1], mouseMessage: "OnMouseUp");
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
    }

    static void Frame(Touch[] touches = null, string key = null, Vector2? click = null, string mouseTarget = null, string mouseMessage = null)
    {
        // Every input is replaced each frame, so a touch, key or click lasts only for the frame it
        // is given to.
        Input.touches = touches ?? new Touch[0];
        Input.key = key;
        GUI.click = click;
        PlayerLoop.Frame(mouseTarget, mouseMessage);
    }

    static void Show()
    {
        // GUI.items holds only what OnGUI drew in the last frame, since each frame clears it
        // first. Objects follow, active ones only, in the loop's list order.
        foreach (var (kind, r, content) in GUI.items)
            Console.WriteLine($"{kind} ({Number(r.x)}, {Number(r.y)}, {Number(r.width)}, {Number(r.height)}) {content}");
        foreach (var o in PlayerLoop.objects.Where(o => o.activeInHierarchy))
        {
            var t = o.transform;
            var line = $"object {o.name} position {Vector(t.localPosition)} rotation {Vector(t.localEulerAngles)} scale {Vector(t.localScale)}";
            if (o.renderer != null) line += " texture " + o.renderer.material.mainTexture?.name;
            if (o.audio != null) line += " audio " + o.audio.clip?.name + (o.audio.isPlaying ? " playing" : "") + (o.audio.loop ? " looping" : "");
            Console.WriteLine(line);
        }
    }

    /// <summary>
    /// The invariant culture keeps the decimal point a dot whatever the locale.
    /// </summary>
    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    /// <summary>
    /// At most two decimals and no trailing zeros: 2f prints 2 and 1.234f prints 1.23.
    /// </summary>
    static string Number(float value) { return value.ToString("0.##", CultureInfo.InvariantCulture); }

    static string Vector(Vector3 v) { return $"({Number(v.x)}, {Number(v.y)}, {Number(v.z)})"; }

    static void Scene0()
    {
        new GameObject("Splash").AddComponent<splashScreen>();
    }

    static void Scene1()
    {
        new GameObject("Main Camera").AddComponent<Camera>().transform.localPosition = new Vector3(0, 1, -10);
        var data = new GameObject("MainData");
        var md = data.AddComponent<MainData>();
        data.AddComponent<exitMenu>().textureExit = Texture("exit prompt");
        md.titleInfo = Titles;
        md.animalTexture = Titles.Select(t => Texture("thumbnail " + t)).ToArray();
        md.instructionTexture = Texture("instruction");
        // Entries 0 and 1 are the list and detail GUI, and 2 and 3 are their 3D parts. The detail
        // pair starts inactive, so the list view shows first.
        md.menu = new[] { new GameObject("ListGUI"), new GameObject("DetailGUI"), new GameObject("List3D"), new GameObject("Detail3D") };
        md.menu[1].SetActive(false);
        md.menu[3].SetActive(false);

        var list = md.menu[0].AddComponent<ARMenu>();
        list.MainDataSource = md;
        list.myStyle = new GUISkin { name = "list skin" };
        list.TitleEdu = Texture("title");
        list.TextureScrol = new[] { Texture("list tab"), Texture("list background"), Texture("list highlight") };

        var information = md.menu[1].AddComponent<Information>();
        information.MD = md;
        information.menu = md.menu;
        information.myStyle = new GUISkin { name = "panel skin" };
        information.classStyle = new GUIStyle();
        information.testTexture = Texture("panel");
        var strip = md.menu[1].AddComponent<animButton>();
        strip.MD = md;
        strip.myskin = new GUISkin { name = "strip skin" };
        strip.textureBottom = new[] { Texture("strip"), Texture("strip tab open"), Texture("strip tab closed") };
        // As a child of DetailGUI, Instruction is only found while the detail view is active.
        Child("Instruction", md.menu[1]).AddComponent<instructionSwipe>();

        var models = Child("Models", md.menu[3]);
        models.AddComponent<TouchModelController>().AnimButton = strip;
        // One child under Models for each title, in Titles order, with an AudioSource and an
        // AnimalSound sharing one clip.
        md.Animals3D = Titles.Select(title =>
        {
            var animal = Child(title, models);
            var clip = new AudioClip { name = "sound " + title };
            animal.AddComponent<AudioSource>().clip = clip;
            animal.AddComponent<AnimalSound>().audioClip = clip;
            return animal;
        }).ToArray();
        md.bigImage = Child("BigImage", md.menu[3]);
        md.bigImage.AddComponent<Renderer>().material.mainTexture = Texture("big image");
        var shadow = Child("Shadow", md.menu[3]);
        shadow.SetActive(false);
        var toggle = Child("Switch2D3D", md.menu[3]);
        toggle.AddComponent<slider3d>().obj3D = new[] { md.bigImage, models, shadow };
        Child("Knob", toggle).transform.localPosition = new Vector3(0.2456869f, 0.1883923f, 3.466855f);
        var anchor = toggle.AddComponent<PosTest>();
        anchor.margin = new Vector3(0, 0.1f, 10);
        anchor.marginHeight = new Vector3(0.1f, 0, 0);
        var back = Child("BackButton", md.menu[3]);
        back.AddComponent<ArMenu>().menu = md.menu;
        var placed = back.AddComponent<Position>();
        placed.margin = new Vector3(0, 1, 10);
        placed.marginHeight = new Vector3(0.1f, -0.1f, 0);
        // This camera is not named Main Camera, so Camera.mainCamera still finds the one above.
        placed.mycam = new GameObject("UI Camera").AddComponent<Camera>();
    }

    static Texture2D Texture(string name) { return new Texture2D { name = name }; }

    static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        // Parenting through Transform makes the child's activeInHierarchy follow its parent's.
        child.transform.parent = parent.transform;
        return child;
    }
}
