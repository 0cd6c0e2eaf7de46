// A stand-in for the Unity engine, not the engine: scene objects and their components, with only
// the members the game's scripts call. Nothing is drawn; a Transform is a position and no more.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            if (a is null) return b is null || b.destroyed;
            if (b is null) return a.destroyed;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Copies a scene object with its Transform and components; see GameObject.Copy.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            return (T)original.Copy();
        }

        internal virtual Object Copy() => (Object)MemberwiseClone();

        /// <summary>Takes effect at the end of the frame: until then the object can still be read.</summary>
        public static void Destroy(Object target)
        {
            if (target != null) Engine.doomed.Add(target);
        }
    }

    public sealed class GameObject : Object
    {
        static readonly Dictionary<Type, FieldInfo[]> fieldsOf = new Dictionary<Type, FieldInfo[]>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public string tag = "Untagged";

        public Transform transform { get; private set; }

        public GameObject(string name) : this(name, true) { }

        GameObject(string name, bool withTransform)
        {
            this.name = name;
            if (withTransform) transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active;

        public void SetActive(bool value)
        {
            active = value;
            if (value) Engine.Awake(this);
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (active) Engine.Awake(this);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal IEnumerable<MonoBehaviour> Behaviours => components.OfType<MonoBehaviour>();

        /// <summary>The first active object of that exact name, or null.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.active && o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.active && o.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.active && o.tag == tag).ToArray();

        /// <summary>
        /// Unity's Instantiate: the copy gets a copy of every component, field values included;
        /// references to the original object or its components point at the copy's own. Awake is
        /// called at once when the copy is active.
        /// </summary>
        internal override Object Copy()
        {
            var copy = new GameObject(name + "(Clone)", false) { tag = tag, active = active };
            var map = new Dictionary<object, object> { [this] = copy };
            foreach (var component in components)
            {
                var twin = component.CopyFor(copy);
                copy.components.Add(twin);
                map[component] = twin;
            }
            copy.transform = (Transform)map[transform];
            foreach (var twin in copy.components)
                foreach (var field in FieldsOf(twin.GetType()))
                    if (field.GetValue(twin) is Object value && map.TryGetValue(value, out var own)) field.SetValue(twin, own);
            if (copy.active) Engine.Awake(copy);
            return copy;
        }

        static FieldInfo[] FieldsOf(Type type)
        {
            if (!fieldsOf.TryGetValue(type, out var fields))
            {
                var list = new List<FieldInfo>();
                for (var t = type; t != typeof(Component); t = t.BaseType)
                    list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(f => typeof(Object).IsAssignableFrom(f.FieldType)));
                fieldsOf[type] = fields = list.ToArray();
            }
            return fields;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public Component GetComponent(Type type) => gameObject.GetComponent(type);

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyFor(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Engine.log.WriteLine(message);

        /// <summary>Runs the routine up to its first yield before it returns.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public sealed class Coroutine { }

    public class Transform : Component
    {
        public Vector3 position { get; set; }

        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
    }
}
