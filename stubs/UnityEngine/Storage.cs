// A stand-in for the Unity engine, not the engine: player preferences in a plain file, the text
// resources beside the program, and the platform. There is no browser for ExternalEval.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>The file the preferences are kept in, one "key TAB value" a line; the host may set it.</summary>
        public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        static Dictionary<string, string> Read() =>
            File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

        /// <summary>"" for a missing key.</summary>
        public static string GetString(string key) => Read().TryGetValue(key, out var value) ? value : "";

        public static void SetString(string key, string value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) => this.text = text;

        public string text { get; }
    }

    public static class Resources
    {
        /// <summary>The text of Resources/NAME.txt beside the program, null when missing.</summary>
        public static T Load<T>(string name) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", name + ".txt");
            return typeof(T) == typeof(TextAsset) && File.Exists(file) ? (T)(Object)new TextAsset(File.ReadAllText(file)) : null;
        }
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        WindowsPlayer,
        WindowsEditor,
        LinuxPlayer,
        WebGLPlayer,
    }

    public static class Application
    {
        /// <summary>This machine's platform unless the host sets it.</summary>
        public static RuntimePlatform platform = Machine();

        /// <summary>The scripts handed to ExternalEval, for the host to print.</summary>
        public static readonly List<string> evaluated = new List<string>();

        public static void ExternalEval(string script) => evaluated.Add(script);

        internal static RuntimePlatform Machine() =>
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
    }
}
