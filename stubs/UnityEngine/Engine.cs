// A stand-in for the Unity engine, not the engine: Unity's frame loop, driven by the host program
// (example/) one frame at a time. It sends the scripts' messages by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int startedIn;
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
        static GameObject hovered, pressed;
        static bool loaded;
        internal static TextWriter log = Console.Out;

        /// <summary>Set by the host: the object under the mouse, or null.</summary>
        public static GameObject mouseTarget;

        public static int frameCount { get; private set; }

        /// <summary>The exceptions the scripts threw; Unity logs them and goes on, and so does this.</summary>
        public static readonly List<Exception> errors = new List<Exception>();

        public static IReadOnlyList<GameObject> scene => objects;

        /// <summary>Empties the scene and every piece of engine state, for a new scene.</summary>
        public static void Reset(TextWriter output)
        {
            log = output;
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            touching.Clear();
            errors.Clear();
            hovered = pressed = mouseTarget = null;
            loaded = false;
            frameCount = 0;
            Input.Clear();
            GUI.click = null;
            GUI.drawn.Clear();
            EventSystem.current = new EventSystem();
            Application.platform = Application.Machine();
            Application.evaluated.Clear();
        }

        /// <summary>
        /// One frame as Unity runs it. The first one loads the scene (Awake everywhere). Then Main
        /// and Start for the scripts that have not started, the host's input (the action and the
        /// mouse messages), triggers, Update, coroutines, OnGUI and last the destroys.
        /// </summary>
        public static void Frame(Action input = null)
        {
            frameCount++;
            if (!loaded)
            {
                loaded = true;
                foreach (var o in objects.ToArray()) if (o.activeInHierarchy) Awake(o);
            }
            foreach (var script in Running())
            {
                if (script.started) continue;
                script.started = true;
                Send(script, "Main");
                Send(script, "Start");
            }
            if (input != null) Guard(input);
            MouseMessages();
            Triggers();
            foreach (var script in Running()) if (script.started) Send(script, "Update");
            foreach (var routine in routines.ToArray())
            {
                if (routine.startedIn == frameCount) continue;
                bool more = false;
                if (routine.owner != null && routine.owner.gameObject.activeInHierarchy) Guard(() => more = routine.steps.MoveNext());
                if (!more) routines.Remove(routine);
            }
            GUI.drawn.Clear();
            foreach (var script in Running()) Send(script, "OnGUI");
            foreach (var target in doomed)
            {
                target.destroyed = true;
                if (target is GameObject o) o.components.ForEach(c => c.destroyed = true);
            }
            doomed.Clear();
            objects.RemoveAll(o => o.destroyed);
            Input.Clear();
            GUI.click = null;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            if (steps.MoveNext()) routines.Add(new Routine { owner = owner, steps = steps, startedIn = frameCount });
            return new Coroutine();
        }

        /// <summary>Awake, once, for each component of an object that is in the loaded scene.</summary>
        internal static void Awake(GameObject o)
        {
            if (!loaded) return;
            foreach (var component in o.components.ToArray())
            {
                if (component.awoken) continue;
                component.awoken = true;
                Send(component, "Awake");
            }
        }

        static List<MonoBehaviour> Running() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Behaviours).Where(b => b.enabled).ToList();

        /// <summary>
        /// Enter and Exit when the object under the mouse changes, Over while it stays, Down on a
        /// left press over it, Up on the release to the object that had the press.
        /// </summary>
        static void MouseMessages()
        {
            GameObject target = mouseTarget == null ? null : mouseTarget;
            if (hovered != target)
            {
                SendAll(hovered, "OnMouseExit");
                hovered = target;
                SendAll(target, "OnMouseEnter");
            }
            SendAll(target, "OnMouseOver");
            if (Input.GetMouseButtonDown(0) && target != null)
            {
                pressed = target;
                SendAll(target, "OnMouseDown");
            }
            if (Input.GetMouseButtonUp(0))
            {
                SendAll(pressed, "OnMouseUp");
                pressed = null;
            }
        }

        /// <summary>
        /// Each active object whose scripts have OnTriggerEnter against every other active object
        /// with a Collider: their unit boxes starting to overlap is one entry.
        /// </summary>
        static void Triggers()
        {
            var now = new HashSet<(GameObject, GameObject)>();
            var watchers = objects.Where(o => o.activeInHierarchy && o.Behaviours.Any(b => Method(b.GetType(), "OnTriggerEnter") != null)).ToList();
            if (watchers.Count > 0)
            {
                var solid = objects.Where(o => o.activeInHierarchy && o.GetComponent<Collider>() != null).ToList();
                foreach (var watcher in watchers)
                    foreach (var other in solid)
                    {
                        if (other == watcher || !Overlap(watcher.transform.position, other.transform.position)) continue;
                        now.Add((watcher, other));
                        if (!touching.Contains((watcher, other))) SendAll(watcher, "OnTriggerEnter", other.GetComponent<Collider>());
                    }
            }
            touching = now;
        }

        static bool Overlap(Vector3 a, Vector3 b) => Math.Abs(a.x - b.x) < 1 && Math.Abs(a.y - b.y) < 1 && Math.Abs(a.z - b.z) < 1;

        static void SendAll(GameObject o, string message, params object[] args)
        {
            if (o == null) return;
            foreach (var script in o.Behaviours.ToArray()) Send(script, message, args);
        }

        static void Send(Component script, string message, params object[] args)
        {
            var method = Method(script.GetType(), message);
            if (method != null) Guard(() => method.Invoke(script, method.GetParameters().Length == 0 ? null : args));
        }

        static MethodInfo Method(Type type, string message)
        {
            if (!methods.TryGetValue((type, message), out var method))
                methods[(type, message)] = method = typeof(MonoBehaviour).IsAssignableFrom(type)
                    ? type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    : null;
            return method;
        }

        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                var error = e is TargetInvocationException t ? t.InnerException : e;
                errors.Add(error);
                log.WriteLine(error);
            }
        }
    }
}
