// Stand-in for the Unity engine: objects, components and the messages the engine sends to scripts.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        readonly int id = ++lastId;
        internal static readonly List<(GameObject gameObject, float time)> doomed = new List<(GameObject, float)>();

        public int GetInstanceID()
        {
            return id;
        }

        /// <summary>
        /// The stub casts original to GameObject, skips the rotation, copies only public
        /// non-readonly fields and no children, and always adds the clone to the scene. Unity
        /// clones any Object with its whole hierarchy and serialized private fields too.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = (GameObject)(Object)original;
            GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
            clone.transform.position = position;
            clone.transform.localScale = source.transform.localScale;
            foreach (Component part in source.components)
            {
                if (part is Transform) continue;
                Component copy = clone.AddComponent(part.GetType());
                foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (!field.IsInitOnly) field.SetValue(copy, field.GetValue(part));
                }
            }
            return (T)(Object)clone;
        }

        /// <summary>
        /// The stub only accepts a GameObject, unlike Unity, which can also destroy a single
        /// component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            doomed.Add(((GameObject)obj, Time.time + t));
        }

        internal static void DestroyDue()
        {
            foreach (var due in doomed.FindAll(d => d.time <= Time.time))
            {
                doomed.Remove(due);
                foreach (GameObject o in GameObject.scene.FindAll(o => o.transform.IsChildOf(due.gameObject.transform)))
                {
                    o.inScene = false;
                    GameObject.scene.Remove(o);
                }
            }
        }

        public static T[] FindObjectsOfType<T>()
        {
            return GameObject.Components<T>(o => true);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        // inScene is the stand-in's host side: a prefab is made with false and is kept out of the scene.
        public GameObject(string name, bool inScene = true)
        {
            this.name = name;
            this.inScene = inScene;
            transform = AddComponent<Transform>();
            if (inScene) scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component part = (Component)Activator.CreateInstance(type);
            part.gameObject = this;
            components.Add(part);
            return part;
        }

        /// <summary>
        /// The stub sends OnDisable but never sends OnEnable on reactivation, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            if (!value && activeInHierarchy)
            {
                foreach (MonoBehaviour behaviour in GetComponentsInChildren<MonoBehaviour>()) behaviour.Send("OnDisable");
            }
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component part in components)
            {
                if (part is T found) return found;
            }
            return default;
        }

        public T[] GetComponentsInChildren<T>()
        {
            return Components<T>(o => o.transform.IsChildOf(transform));
        }

        internal static T[] Components<T>(Predicate<GameObject> where)
        {
            List<T> found = new List<T>();
            foreach (GameObject o in scene.ToArray())
            {
                if (o.activeInHierarchy && where(o)) found.AddRange(o.components.FindAll(c => c is T).ConvertAll(c => (T)(object)c));
            }
            return found.ToArray();
        }

        internal void Send(string message, object argument)
        {
            foreach (MonoBehaviour behaviour in components.FindAll(c => c is MonoBehaviour)) behaviour.Send(message, argument);
        }

        public static GameObject Find(string name)
        {
            return scene.Find(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return scene.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;

        public bool IsChildOf(Transform other)
        {
            return this == other || (parent != null && parent.IsChildOf(other));
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> handlers = new Dictionary<(Type, string), MethodInfo>();
        internal bool started;

        // The engine calls a script's own method of that name, private ones too; a subclass's hides its base's.
        internal void Send(string message, params object[] arguments)
        {
            if (!handlers.TryGetValue((GetType(), message), out MethodInfo handler))
            {
                for (Type type = GetType(); handler == null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    handler = type.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                }
                handlers[(GetType(), message)] = handler;
            }
            handler?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
    }
}
