// The host's part of a run: it turns the player's typed commands into Unity's input and frames,
// and prints what the screen would show. See README.md for the commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Drives one scene through Engine, one frame at a time, from typed command lines. Run splits each
/// line into words and dispatches on the first. Most commands set Input, GUI.click, EventSystem or
/// Engine.mouseTarget and then run Engine.Frame, which reads that state and clears Input and
/// GUI.click at its end. "show" and "blocks" only read state and print it. A command that fails,
/// for example a missing word, a bad number or an unknown name, is printed as "cannot: …";
/// exceptions thrown by scripts inside a frame are caught and logged by Engine instead.
/// </summary>
public class Session
{
    readonly TextWriter output;
    public readonly Scene scene;

    public Session(TextWriter output)
    {
        this.output = output;
        // Reset empties Engine's object list and marks the scene unloaded, so it must run before
        // new Scene; in the other order, it would wipe the scene it just built.
        Engine.Reset(output);
        scene = new Scene();
    }

    public add controller => scene.controller;

    /// <summary>Runs one command line.</summary>
    public void Run(string line)
    {
        // Repeated spaces are dropped, so "frames   3" gives ["frames", "3"]; a blank line does
        // nothing.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // The words after the first, rejoined with single spaces: "click 1  2 3" gives "1 2 3",
        // which Target reads as a cell.
        string rest = string.Join(" ", words.Skip(1));
        try
        {
            switch (words[0])
            {
                // With no count, one frame runs; a count of 0 or a negative count runs none.
                case "frames": Frames(words.Length > 1 ? int.Parse(words[1]) : 1); break;
                case "set": Set(words[1], words[2]); break;
                case "call": Call(typeof(add).GetMethod(words[1])); break;
                // An int click is taken by the first SelectionGrid that OnGUI draws, and a string
                // click by a Button with that exact text; an unused click is cleared when the
                // frame ends.
                case "pick": GUI.click = int.Parse(words[1]); Engine.Frame(); break;
                case "gui": GUI.click = rest; Engine.Frame(); break;
                case "click": Click(Target(rest), 0); break;
                case "rclick": Click(Target(rest), 1); break;
                case "hover": PointAt(Target(rest)); Engine.Frame(); break;
                case "leave": PointAt(null); Engine.Frame(); break;
                // A word that is not a KeyCode name makes Enum.Parse throw, which is reported as
                // "cannot".
                case "key": Input.keysDown.Add(Enum.Parse<KeyCode>(words[1])); Engine.Frame(); break;
                case "button": Button(words[1]); break;
                // The move happens in the frame's input step, before Triggers, so overlaps at the
                // new cell are tested in that same frame.
                case "move": Engine.Frame(() => scene.player.transform.position = Cell(words, 1)); break;
                // No frame runs: SetActive sends Awake once the scene is loaded, and Start waits
                // for the next frame.
                case "spawn": Spawn(words[1], Cell(words, 2)); break;
                case "show": Show(); break;
                case "blocks": Blocks(); break;
                default: output.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e)
        {
            output.WriteLine("cannot: " + line + " (" + e.Message + ")");
        }
    }

    public void Frames(int count)
    {
        for (int n = 0; n < count; n++) Engine.Frame();
    }

    /// <summary>A public field of add, as the Inspector sets it.</summary>
    void Set(string field, string value)
    {
        var f = typeof(add).GetField(field);
        // An unknown field leaves f null and throws here. Values parse in the invariant culture,
        // so "set SlowFactor 2.5" works whatever the machine's locale.
        f.SetValue(controller, Convert.ChangeType(value, f.FieldType, CultureInfo.InvariantCulture));
    }

    /// <summary>A public method of add, run in a frame as a scene button runs it.</summary>
    void Call(MethodInfo method)
    {
        if (method == null) throw new ArgumentException("add has no such method");
        Engine.Frame(() => method.Invoke(controller, null));
    }

    /// <summary>The mouse goes over the target, then a press and, the next frame, a release of the button.</summary>
    void Click(GameObject target, int button)
    {
        PointAt(target);
        // The first frame sends OnMouseDown and records the press, then Input is cleared. The
        // second frame sends OnMouseUp to the pressed object. MouseMessages handles only button 0,
        // so a right click reaches scripts only through Input.GetMouseButtonDown(1) and
        // GetMouseButtonUp(1).
        Input.buttonsDown[button] = true;
        Engine.Frame();
        Input.buttonsUp[button] = true;
        Engine.Frame();
    }

    /// <summary>The mouse over a world object: no UI element is under it or selected.</summary>
    void PointAt(GameObject target)
    {
        EventSystem.current.currentSelectedGameObject = null;
        EventSystem.current.pointerOverUI = false;
        Engine.mouseTarget = target;
    }

    /// <summary>A UI button: selected, under the pointer and pressed, and its click handler run.</summary>
    void Button(string name)
    {
        // GameObject.Find skips inactive objects, so nazado is taken from the controller's own
        // reference, which still works while it is hidden.
        var button = name == "nazado" ? controller.nazado : GameObject.Find(name);
        var onClick = scene.buttons[name];
        Engine.mouseTarget = button;
        EventSystem.current.currentSelectedGameObject = button;
        EventSystem.current.pointerOverUI = true;
        // Only a press is set, so this frame sends OnMouseDown to the button and runs the handler
        // as its input step; no release follows.
        Input.buttonsDown[0] = true;
        Engine.Frame(onClick);
    }

    void Spawn(string prefab, Vector3 at)
    {
        // An unknown prefab name throws KeyNotFoundException; the copy is named with "(Clone)"
        // appended and starts inactive.
        var copy = UnityEngine.Object.Instantiate(scene.prefabs[prefab]);
        copy.transform.position = at;
        copy.SetActive(true);
    }

    /// <summary>An object by name, or "X Y Z": the block at that cell.</summary>
    GameObject Target(string spec)
    {
        string[] words = spec.Split(' ');
        // Three words are read as a cell and matched only against "clone"-tagged objects, using
        // Vector3's 1e-5 tolerance. Any other spec is taken as a name, so a three-word name fails
        // to parse as numbers.
        var target = words.Length == 3
            ? GameObject.FindGameObjectsWithTag("clone").FirstOrDefault(o => o.transform.position == Cell(words, 0))
            : GameObject.Find(spec);
        return target ?? throw new ArgumentException("nothing there");
    }

    static Vector3 Cell(string[] words, int first) =>
        new Vector3(Number(words[first]), Number(words[first + 1]), Number(words[first + 2]));

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    public static string Show(Vector3 v) => "(" + Show(v.x) + ", " + Show(v.y) + ", " + Show(v.z) + ")";

    /// <summary>
    /// Up to two decimals, without trailing zeros: -5000 gives "-5000", 2.5 gives "2.5", 1/3 gives
    /// "0.33".
    /// </summary>
    static string Show(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);

    static string YesNo(bool shown) => shown ? "yes" : "no";

    void Show()
    {
        var c = controller;
        var clones = GameObject.FindGameObjectsWithTag("clone");
        output.WriteLine("frame " + Engine.frameCount);
        // Recorded positions, "clone"-tagged objects still standing, and how many of those have
        // their Renderer disabled.
        output.WriteLine("blocks: " + add.playerInventory.Count + " recorded, " + clones.Length + " standing, " +
            clones.Count(o => o.GetComponent<Renderer>() is Renderer r && !r.enabled) + " hidden");
        foreach (var text in scene.texts) output.WriteLine("text " + text.name + ": \"" + text.text + "\"");
        output.WriteLine("shown: nazado " + YesNo(c.nazado.activeInHierarchy) + ", ttlo " + YesNo(c.ttlo.activeInHierarchy) +
            ", LoadingGroup " + YesNo(c.LoadingGroup.activeInHierarchy) + ", picker " + YesNo(c.GUIEnabled));
        // GUI.drawn is refilled in every frame's OnGUI pass, so this shows what the last frame
        // drew.
        output.WriteLine("gui: " + (GUI.drawn.Count == 0 ? "nothing" : string.Join("; ", GUI.drawn)));
        output.WriteLine("camera rig: " + Show(scene.rig.transform.position) + ", field of view " + Show(Camera.main.fieldOfView));
        output.WriteLine("markers: " + string.Join(", ", scene.markers.Select(m => m.Key + " " + Show(m.Value.transform.position))));
        output.WriteLine("selected: " + (c.ViewObject == null ? "none" : c.ViewObject.name + " at " + Show(c.ViewObject.transform.position)));
        output.WriteLine("player: " + Show(scene.player.transform.position) + ", explode: " + Show(c.Explode.transform.position));
        output.WriteLine("door: " + (scene.door.GetComponent<closefkindor>().dorop.activeInHierarchy ? "open" : "closed"));
        foreach (var o in Engine.scene.Where(o => o.activeInHierarchy && o.name.EndsWith("(Clone)")))
            output.WriteLine("spawned " + o.name + " at " + Show(o.transform.position) +
                (o.GetComponent<Animator>() is Animator a ? ", playing " + a.state : ""));
        output.WriteLine("counters: klop " + c.klop + ", ReserveUsed " + c.ReserveUsed + ", kalo " + c.kalo + ", winna " + c.winna + ", schet " + c.schet);
        output.WriteLine("sound: " + (scene.sound.played == null ? "none" : scene.sound.played.name));
        foreach (var script in Application.evaluated) output.WriteLine("external eval: " + script);
    }

    void Blocks()
    {
        for (int n = 0; n < add.playerInventory.Count; n++)
        {
            var v = add.playerInventory[n];
            // Each recorded position is paired with add.types at the same index.
            output.WriteLine(Show(v.x) + " " + Show(v.y) + " " + Show(v.z) + " " + add.types[n]);
        }
    }
}
