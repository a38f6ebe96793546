// Stand-in for the Unity engine (a host that is not rebuilt): its objects, game objects, components,
// transforms and frame loop, with only what the scripts in src/ and the kit stand-ins use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object converts to false and compares equal to null.
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static T Instantiate<T>(T original) where T : Object => Clone(original, null, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Clone(original, position, rotation);

        /// <summary>
        /// Clones the original's whole hierarchy; fields, arrays, lists and UI event listeners that point
        /// into it point at the clone's counterparts. The clone has no parent and wakes once it is whole.
        /// </summary>
        static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject root = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            // The copy keeps the original's name; Unity's Instantiate appends "(Clone)" to it.
            GameObject copy = root.CloneTree(map);
            foreach (var pair in map.Where(p => p.Key is Component))
            {
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Public fields marked [NonSerialized] are copied here too, whereas
                        // Unity's Instantiate leaves them at their defaults.
                        if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        {
                            f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
                        }
                    }
                }
            }
            copy.transform.localPosition = position ?? copy.transform.localPosition;
            copy.transform.localRotation = rotation ?? copy.transform.localRotation;
            Engine.Refresh(copy);
            return (T)map[original];
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case Events.UnityEventBase e:
                    return e.Clone(v => Remap(v, map));
                case Array a:
                    Array array = (Array)a.Clone();
                    for (int i = 0; i < array.Length; i++) array.SetValue(Remap(array.GetValue(i), map), i);
                    return array;
                case IList l:
                    IList list = (IList)Activator.CreateInstance(l.GetType());
                    foreach (object item in l) list.Add(Remap(item, map));
                    return list;
                default:
                    return value;
            }
        }

        /// <summary>Takes effect at the end of the current frame.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) Engine.pendingDestroys.Add(obj);
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;

        /// <summary>A RectTransform among the types becomes the object's transform, as for a UI object.</summary>
        public GameObject(string name = "New Game Object", params Type[] components)
        {
            this.name = name;
            Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Engine.objects.Add(this);
            foreach (Type type in components.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(type);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds first what a [RequireComponent] names, then wakes the new script if the object is active.</summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
            }
            Component component = Attach((Component)Activator.CreateInstance(type));
            Engine.Refresh(this);
            return component;
        }

        Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the method on each script of the object, private ones too.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray()) component.Call(methodName, value);
        }

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name, transform.GetType()) { tag = tag, layer = layer, activeSelf = false };
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (Component component in components.Skip(1))
            {
                map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
            }
            foreach (Transform child in transform)
            {
                child.gameObject.CloneTree(map).transform.SetParent(copy.transform, false);
            }
            copy.activeSelf = activeSelf;
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool awake, running, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void Call(string method, params object[] args) =>
            GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length)?.Invoke(this, args);
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the first step at once, then one step a frame while this script is active.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Whatever a step yields, even a wait object such as WaitForSeconds, the next step
            // comes one frame later, whereas Unity honours such waits. Unlike Unity's
            // StartCoroutine, this returns no Coroutine.
            if (routine.MoveNext()) Engine.coroutines.Add((this, routine));
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        /// <summary>The world scale, rotation aside.</summary>
        public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        /// <summary>Setting the parent keeps the world position, rotation and scale.</summary>
        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value);
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
                Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
                localScale = new Vector3(worldScale.x / parentScale.x, worldScale.y / parentScale.y, worldScale.z / parentScale.z);
            }
            Engine.Refresh(gameObject);
        }

        /// <summary>
        /// Only a direct child with this exact name matches; Unity's Transform.Find also accepts a
        /// slash-separated path to deeper children.
        /// </summary>
        public Transform Find(string childName) => children.FirstOrDefault(c => c.gameObject.name == childName);

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    /// <summary>The host's side of the engine: a stand-in-only entry that runs frames.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroys = new List<Object>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();

        // Unity's runtime carries the code pages, GB2312 among them.
        static Engine() => Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

        /// <summary>A fresh start: every object is destroyed at once, and saved prefs and records are cleared.</summary>
        public static void Reset()
        {
            pendingDestroys.AddRange(objects.Where(g => g.transform.parent == null));
            DestroyPending();
            coroutines.Clear();
            PlayerPrefs.DeleteAll();
            AndroidJavaClass.calls.Clear();
            Application.quitAsked = false;
        }

        /// <summary>Runs one frame: pending Starts, Updates, one step of each coroutine, then the frame's Destroys.</summary>
        public static void Frame(float deltaTime = 0.02f)
        {
            Time.deltaTime = deltaTime;
            var live = objects.SelectMany(g => g.components).Where(c => c.running).ToList();
            foreach (Component c in live.Where(c => !c.started))
            {
                c.started = true;
                c.Call("Start");
            }
            // Unlike Unity's loop, no LateUpdate or FixedUpdate is ever called.
            foreach (Component c in live.Where(c => c.running)) c.Call("Update");
            foreach (var coroutine in coroutines.ToArray())
            {
                if (coroutine.owner.running && !coroutine.routine.MoveNext()) coroutines.Remove(coroutine);
            }
            DestroyPending();
        }

        static void DestroyPending()
        {
            while (pendingDestroys.Count > 0)
            {
                Object obj = pendingDestroys[0];
                pendingDestroys.RemoveAt(0);
                if (obj is GameObject go && go)
                {
                    go.transform.SetParent(null, false);
                    // Destroyed scripts get OnDisable through Refresh but never OnDestroy, which
                    // Unity calls.
                    MarkDestroyed(go);
                    Refresh(go);
                }
                else if (obj is Component c && c)
                {
                    c.destroyed = true;
                    Refresh(c.gameObject);
                    c.gameObject.components.Remove(c);
                }
            }
            objects.RemoveAll(g => g.destroyed);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            foreach (Transform child in go.transform) MarkDestroyed(child.gameObject);
        }

        /// <summary>Wakes and enables what became active, disables what stopped being active.</summary>
        internal static void Refresh(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                bool active = go.activeInHierarchy && !c.destroyed;
                if (active && !c.running)
                {
                    c.running = true;
                    if (!c.awake)
                    {
                        c.awake = true;
                        c.Call("Awake");
                    }
                    c.Call("OnEnable");
                }
                else if (!active && c.running)
                {
                    c.running = false;
                    c.Call("OnDisable");
                    coroutines.RemoveAll(r => r.owner == c);
                }
            }
            foreach (Transform child in go.transform) Refresh(child.gameObject);
        }
    }
}
