// A stand-in for the Unity engine, not the engine: the player's input and the immediate-mode GUI.
// There is no keyboard, mouse or screen: the host program sets each frame's input and reads what
// OnGUI drew.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        E,
    }

    /// <summary>The current frame's state, set by the host before the frame and cleared after it.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly bool[] buttonsDown = new bool[3];
        public static readonly bool[] buttonsUp = new bool[3];
        public static Vector3 mousePosition;

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        public static bool GetMouseButtonDown(int button) => buttonsDown[button];

        public static bool GetMouseButtonUp(int button) => buttonsUp[button];

        internal static void Clear()
        {
            keysDown.Clear();
            System.Array.Clear(buttonsDown);
            System.Array.Clear(buttonsUp);
        }
    }

    public static class Screen
    {
        public static int width => 1920;

        public static int height => 1080;
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public static class GUI
    {
        /// <summary>Set by the host: one click for the next OnGUI, a button's text or a grid index.</summary>
        public static object click;

        /// <summary>What OnGUI drew this frame.</summary>
        public static readonly List<string> drawn = new List<string>();

        public static bool Button(Rect position, string text)
        {
            drawn.Add("button " + text);
            if (!(click is string clicked) || clicked != text) return false;
            click = null;
            return true;
        }

        /// <summary>The clicked index, or the selection passed in when nothing is clicked.</summary>
        public static int SelectionGrid(Rect position, int selected, Texture[] images, int xCount)
        {
            drawn.Add("grid of " + images.Length + " images, " + xCount + " a row");
            if (!(click is int index)) return selected;
            click = null;
            return index;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();

        /// <summary>Set by the host when the player uses a UI element.</summary>
        public GameObject currentSelectedGameObject;

        /// <summary>Set by the host while the pointer is over a UI element.</summary>
        public bool pointerOverUI;

        public bool IsPointerOverGameObject() => pointerOverUI;
    }
}
