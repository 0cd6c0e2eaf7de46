// The scene the scripts expect, laid out in code as the Unity editor would hold it: every object
// they find by name or tag and every reference the Inspector wires. Engine scenes are not
// written, and the art is blank: a block is a position with a Renderer and a Collider.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds, in one constructor, every object the scripts look up by name or tag and every reference
/// they need, and keeps lookups that the host reads later: prefabs for spawning, buttons for click
/// handlers and texts for printing. Make registers each object with Engine as it is created. Label,
/// Block and Prefab are helpers layered on Make. The order of steps matters: the markers must exist
/// before the first Block call reads them, and CounterLabelB before the cbe-162 pickup is wired. No
/// Awake runs during construction, because Engine.Awake returns until the first Engine.Frame loads
/// the scene.
/// </summary>
public class Scene
{
    /// <summary>Each block template the scripts find by name; "0", "1" and "2" are the level files' heights.</summary>
    static readonly string[] templates =
    {
        "Cube", "Cube1", "Cube2", "Cube3", "Cube4", "Cube5", "Cube6", "Cube7", "Cube8", "Cube9", "Cube10", "Sphere", "kva",
        "cbe-22", "cbe-33", "cbe-54", "cbe-57", "cbe-162", "0", "1", "2",
    };

    /// <summary>
    /// BB carries the controller and the shared AudioSource, and nearly every script's BB field is
    /// set to it.
    /// </summary>
    public readonly GameObject BB, player, rig, door;
    public readonly add controller;
    public readonly AudioSource sound;
    public readonly Dictionary<string, GameObject> markers = new Dictionary<string, GameObject>();
    public readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
    /// <summary>
    /// Click handlers, keyed by the name the host's "button" command takes; Session.Button looks up
    /// the handler here and the object by name.
    /// </summary>
    public readonly Dictionary<string, System.Action> buttons = new Dictionary<string, System.Action>();
    /// <summary>
    /// Every Text made by Label, in creation order; Session.Show prints each one.
    /// </summary>
    public readonly List<Text> texts = new List<Text>();

    public Scene()
    {
        BB = Make("BB", new Vector3(0, -50, 0));
        controller = BB.AddComponent<add>();
        sound = BB.AddComponent<AudioSource>();
        rig = Make("CameraRig", new Vector3(0, 20, -20));
        Make("Main Camera", rig.transform.position, "MainCamera").AddComponent<Camera>();
        foreach (var name in new[] { "One", "Two", "Three", "Four", "Upper", "Ao" })
            markers[name] = Make(name, BB.transform.position);
        // This runs before Fo and Co are added, so only the six markers above get cuTwo; moving it
        // later would give Fo and Co one as well.
        foreach (var marker in markers.Values) marker.AddComponent<cuTwo>().BB = BB;
        markers["Fo"] = Make("Fo", BB.transform.position);
        markers["Co"] = Make("Co", BB.transform.position);
        player = Make("Player", new Vector3(0, 1, -15), "Player");
        player.AddComponent<Collider>();
        player.AddComponent<hidescript>();
        Make("zadi", new Vector3(-1000, -1000, -1000), "zadi");
        var knot = Make("kno", new Vector3(), "scroll");
        // An inactive object is skipped by GameObject.Find and the tag searches, so the controller
        // can reach it only through KnotObject.
        knot.SetActive(false);

        var heal = new AudioClip { name = "heal" };
        var heal2 = new AudioClip { name = "heal2" };
        var bonus = new AudioClip { name = "bonus" };
        var bonus2 = new AudioClip { name = "bonus2" };
        var win = new AudioClip { name = "win" };

        var c = controller;
        c.nazado = Make("nazado", new Vector3());
        c.ttlo = Make("ttlo", new Vector3());
        c.txta = Label("txta", "");
        c.CounterLabelB = Label("CounterLabelB", "");
        c.LoadingGroup = Make("LoadingGroup", new Vector3());
        // It starts hidden, so Session.Show reports LoadingGroup as "no" until a script activates
        // it.
        c.LoadingGroup.SetActive(false);
        c.CameraRig = rig;
        c.Explode = Make("Explode", new Vector3(0, -100, 0));
        c.headz = Make("headz", new Vector3()).AddComponent<GUITexture>();
        c.ZoneObject = Make("zi", new Vector3());
        c.CanvasRoot = Make("Canvas", new Vector3());
        c.KnotObject = knot;
        c.SapObject = Make("Sap", new Vector3());
        c.selImages = new Texture2D[9];
        // Nine textures, named level0 to level8, for the picker grid that the "pick" command
        // clicks by index.
        for (int n = 0; n < 9; n++) c.selImages[n] = new Texture2D { name = "level" + n };
        c.SlowFactor = 4;

        for (int n = 0; n < templates.Length; n++)
        {
            // Templates are placed 2 apart along x, far below the play area: template 0 at (0,
            // -5000, 0), template 20 at (40, -5000, 0). At that spacing, the unit-box overlap test
            // in Engine.Triggers never pairs two templates.
            var template = Make(templates[n], new Vector3(n * 2, -5000, 0));
            Block(template);
            // Only the cbe-162 template gets the pickup script; every other template is a plain
            // block.
            if (templates[n] != "cbe-162") continue;
            var pickup = template.AddComponent<bonusik>();
            (pickup.caca, pickup.cacal, pickup.wana, pickup.Audio) = (bonus, bonus2, win, sound);
            (pickup.saka, pickup.Ao, pickup.Aos) = (c.CounterLabelB, markers["Ao"], BB);
        }

        door = Make("door", new Vector3(5, 1, 5), "dor");
        Block(door);
        var hinge = door.AddComponent<closefkindor>();
        hinge.dorop = Make("door-open", door.transform.position);
        hinge.dorcls = Make("door-closed", door.transform.position);
        // Only the open model starts active; Session.Show reports the door as open while dorop is
        // active.
        hinge.dorcls.SetActive(false);

        // It starts at the player's position, so their unit boxes overlap from the first frame.
        var home = Make("home", player.transform.position);
        home.AddComponent<Collider>();
        var homego = home.AddComponent<homego>();
        (homego.BB, homego.gg) = (BB, player);

        var delete = Make("delete", new Vector3()).AddComponent<delett>();
        delete.BB = BB;
        (delete.One, delete.Two, delete.Three, delete.Four) = (markers["One"], markers["Two"], markers["Three"], markers["Four"]);
        (delete.Upper, delete.Ao) = (markers["Upper"], markers["Ao"]);
        // A method group bound to this delett instance, so the "button delete" command runs zae on
        // it.
        buttons["delete"] = delete.zae;
        var plus = Make("plus", new Vector3()).AddComponent<dwnpee>();
        (plus.saka, plus.Aos) = (Label("kalo", ""), BB);
        buttons["plus"] = plus.puki;
        var download = Make("download", new Vector3()).AddComponent<facku>();
        // Label returns the GameObject, so the Text component is fetched for gh.
        download.gh = Label("message", "").GetComponent<Text>();
        buttons["download"] = download.Onbt;
        // nazado has no handler of its own; the "button nazado" command still selects and presses
        // controller.nazado.
        buttons["nazado"] = () => { };

        var hot = Make("grjachooo", new Vector3()).AddComponent<grjachooo>();
        (hot.Aos, hot.Audio, hot.cam) = (BB, sound, rig);
        Make("modelUnderRay", new Vector3()).AddComponent<modelUnderRay>();
        var cell = Make("coreanl", new Vector3(-5, 1, 5));
        cell.AddComponent<Collider>();
        cell.AddComponent<coreanl>().BB = BB;

        // Prefabs: inactive, so they run nothing until `spawn` activates a copy.
        var car = Prefab("moshinka");
        car.AddComponent<moshinka>().BB = BB;
        var bear = Prefab("mishatalk");
        var misha = bear.AddComponent<mishatalk>();
        (misha.BB, misha.kag) = (BB, bear);
        bear.AddComponent<Animator>();
        var zombie = Prefab("zombie");
        zombie.AddComponent<zombcntrol>().BB = BB;
        zombie.AddComponent<Animator>();
        var water = Prefab("voda").AddComponent<voda>();
        (water.BB, water.psi, water.clu) = (BB, "cbe-57", 57);
        var health = Prefab("health");
        health.AddComponent<Renderer>();
        var zdravo = health.AddComponent<zdravo>();
        (zdravo.caca, zdravo.cacal, zdravo.Audio) = (heal, heal2, sound);
        (zdravo.saka, zdravo.Ao, zdravo.Aos) = (c.txta, markers["Ao"], BB);
    }

    /// <summary>
    /// The GameObject constructor adds the object to Engine's list, so it can be found as soon as
    /// this returns.
    /// </summary>
    static GameObject Make(string name, Vector3 position, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = position;
        return o;
    }

    GameObject Label(string name, string text)
    {
        var label = Make(name, new Vector3());
        var t = label.AddComponent<Text>();
        t.text = text;
        texts.Add(t);
        return label;
    }

    /// <summary>A block: seen, solid, and with the mouse script that shows its markers and removes it.</summary>
    void Block(GameObject o)
    {
        o.AddComponent<Renderer>();
        o.AddComponent<Collider>();
        var m = o.AddComponent<mouse>();
        (m.BB, m.Upper, m.One, m.Two, m.Three, m.Four) = (BB, markers["Upper"], markers["One"], markers["Two"], markers["Three"], markers["Four"]);
        (m.Ao, m.Fo, m.Co) = (markers["Ao"], markers["Fo"], markers["Co"]);
    }

    /// <summary>
    /// The object stays inactive, so Find and the frame loop skip it; an Instantiate copy keeps
    /// that flag, which is why Session.Spawn activates each copy.
    /// </summary>
    GameObject Prefab(string name)
    {
        var prefab = Make(name, new Vector3());
        prefab.AddComponent<Collider>();
        prefab.SetActive(false);
        prefabs[name] = prefab;
        return prefab;
    }
}
