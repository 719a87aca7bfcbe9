// A plain stand-in for the Unity engine, not the engine: what src/ calls and what a caller needs
// to build the objects the engine would hold. One world of live objects; it sends Awake,
// OnDestroy and OnApplicationQuit, and has no frames, scenes or layout.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z);

    public record struct Quaternion(float x, float y, float z, float w);

    public class Object
    {
        // Every live object, in the order it was made.
        internal static readonly List<Object> live = new List<Object>();
        private bool destroyed;

        protected Object()
        {
            live.Add(this);
        }

        public virtual string name { get; set; }

        // A destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || IsNull(a) && IsNull(b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        private static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static Object FindObjectOfType(Type type) => live.FirstOrDefault(type.IsInstanceOfType);

        // At once: there are no frames to wait for.
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray())
                    Destroy(child.gameObject);
                foreach (var comp in go.components.ToArray())
                    Destroy(comp);
                go.transform.SetParent(null);
            }
            else if (obj is Component comp)
            {
                comp.gameObject.components.Remove(comp);
                SendMessage(comp, "OnDestroy");
            }
            obj.destroyed = true;
            live.Remove(obj);
        }

        // No scenes are loaded, so nothing is unloaded.
        public static void DontDestroyOnLoad(Object target)
        {
        }

        // Found by name, of any access, on the class or a base class.
        internal static void SendMessage(Object target, string message)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(target, null);
                    return;
                }
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        // Of the components, only RectTransform is looked at: it becomes the one Transform.
        public GameObject(string name = "New Game Object", params Type[] components)
        {
            this.name = name;
            transform = (Transform)AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
        }

        public Transform transform { get; }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        private Component AddComponent(Type type)
        {
            var comp = (Component)Activator.CreateInstance(type);
            comp.gameObject = this;
            components.Add(comp);
            SendMessage(comp, "Awake");
            return comp;
        }

        public void SetActive(bool value) => active = value;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        // This object, then its descendants depth first; inactive ones only with includeInactive.
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !gameObject.active)
                return new T[0];
            return gameObject.components.OfType<T>().Concat(transform.children.SelectMany(child => child.GetComponentsInChildren<T>(includeInactive))).ToArray();
        }

        // This object, then its ancestors.
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var comp = t.GetComponent<T>();
                if (comp != null)
                    return comp;
            }
            return default;
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
        public Vector3 localScale { get; set; }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; }
        public Vector2 anchorMax { get; set; }
        public Vector2 sizeDelta { get; set; }
        public Vector2 anchoredPosition { get; set; }
    }

    public class MonoBehaviour : Component
    {
    }

    public static class Debug
    {
        public static void LogWarning(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        // The stand-in has no editor: it is always playing.
        public static bool isPlaying => true;

        // The engine's part when a game quits.
        public static void Quit()
        {
            foreach (var behaviour in Object.live.OfType<MonoBehaviour>().ToArray())
                Object.SendMessage(behaviour, "OnApplicationQuit");
        }
    }
}
