// Stand-in for the engine's (UnityEngine's) objects: game objects, components, scripts and the
// transform hierarchy, with Instantiate, Destroy and DontDestroyOnLoad. Only what the game's
// scripts and the host call; the frame loop that sends the scripts' messages is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b) => (a is null || a.destroyed) ? (b is null || b.destroyed) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>Copies the object with its children and components; references inside the copy point into the copy.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy((original as GameObject) ?? ((Component)(Object)original).gameObject, map);
            foreach (Object o in map.Values)
            {
                if (o is Transform || o is GameObject) continue;
                for (Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(o, Remap(f.GetValue(o), map));
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Walk(copy.transform, t => { if (t.gameObject.activeInHierarchy) Engine.Wake(t.gameObject); });
            return (T)map[original];
        }

        static GameObject Copy(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(map.Count == 0 ? src.name + "(Clone)" : src.name, src.transform is RectTransform ? typeof(RectTransform) : null);
            go.tag = src.tag;
            go.activeSelf = src.activeSelf;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                var n = (Component)c.MemberwiseClone();
                n.gameObject = go;
                n.awoken = n.started = false;
                go.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.children)
                Copy(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out Object n) ? n : o;
            if (v is not Array a) return v;
            a = (Array)a.Clone();
            for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
            return a;
        }

        /// <summary>Destroys a game object (with its children) at the end of the frame, or after t seconds.</summary>
        public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add(((GameObject)obj, Time.time + t));

        /// <summary>Keeps a game object's root across SceneManager.LoadScene.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = ((GameObject)target).transform;
            while (t.parent != null) t = t.parent;
            t.gameObject.kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        /// <summary>A root object. Pass typeof(RectTransform) for a UI object.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Component types other than RectTransform are ignored in this stub, while Unity adds
            // each listed component to the new object.
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Engine.roots.Add(transform);
            if (Engine.building >= 0) Engine.fresh.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy) Engine.Wake(c);
            return c;
        }

        /// <summary>Becoming active sends Awake (the first time) and OnEnable to each object that this turns on.</summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            var wasActive = new HashSet<Transform>();
            Engine.Walk(transform, t => { if (t.gameObject.activeInHierarchy) wasActive.Add(t); });
            activeSelf = value;
            // Turning off sends no OnDisable here, while Unity sends OnDisable to each script it
            // turns off. Coroutines of scripts left inactive are dropped, as in Unity.
            if (!value) Engine.coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
            else Engine.Walk(transform, t => { if (!wasActive.Contains(t) && t.gameObject.activeInHierarchy) Engine.Wake(t.gameObject); });
        }

        /// <summary>The first active object with this name.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.All())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs to the first yield now; then each frame after Update, until the object is deactivated or destroyed.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var c = new Engine.Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(c);
            Engine.Resume(c);
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentT;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent => parentT;
        public Vector3 position
        {
            // Scale is left out: Unity multiplies localPosition by the parent's scale before
            // rotating it, and this stub does not.
            get => parentT == null ? localPosition : parentT.position + parentT.rotation * localPosition;
            set => localPosition = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
        }
        public Quaternion rotation
        {
            get => parentT == null ? localRotation : parentT.rotation * localRotation;
            set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }

        /// <summary>Moves under p (null: the roots), keeping the world place unless told otherwise.</summary>
        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            (parentT?.children ?? Engine.roots).Remove(this);
            parentT = p;
            (p?.children ?? Engine.roots).Add(this);
            if (!worldPositionStays) return;
            position = pos;
            rotation = rot;
        }

        public void SetAsLastSibling()
        {
            List<Transform> siblings = parentT?.children ?? Engine.roots;
            siblings.Remove(this);
            siblings.Add(this);
        }

        /// <summary>
        /// Only a direct child with exactly this name is found, while Unity's Transform.Find also
        /// takes a path such as a/b.
        /// </summary>
        public Transform Find(string n) => children.Find(c => c.gameObject.name == n);
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            // This equals localPosition in this stub, while in Unity it is measured from the
            // anchors' reference point, so the two differ unless anchors and pivot coincide.
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
