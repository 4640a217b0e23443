// Engine stand-in: plays the part of Unity's Object, GameObject, Component, Behaviour and
// MonoBehaviour for the game's scripts. Not Unity's code; only what src/ and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool isDestroyed;
        internal virtual bool Gone { get { return isDestroyed; } }
        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.Gone, bNull = (object)b == null || b.Gone;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object && this == (Object)o; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (obj) Host.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
        public static void DestroyObject(Object obj) { Destroy(obj); }
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
            if (go != null) go.keptOnLoad = true;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Unity can instantiate any Object, such as an asset. This stub casts anything that is
            // not a Component to GameObject, so any other object throws an InvalidCastException
            // here.
            GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
            var map = new Dictionary<object, object>();
            GameObject copy = source.CloneInto(null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var pair in map) if (pair.Value is Component) Remap(pair.Value, map);
            if (copy.activeInHierarchy) Host.Wake(copy);
            return (Object)map[original];
        }

        static void Remap(object target, Dictionary<object, object> map)
        {
            for (Type t = target.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(target);
                    if (v is Object && map.ContainsKey(v)) f.SetValue(target, map[v]);
                    else if (v is Object[] arr)
                    {
                        var a = (Object[])arr.Clone();
                        for (int i = 0; i < a.Length; i++) if (a[i] != null && map.ContainsKey(a[i])) a[i] = (Object)map[a[i]];
                        f.SetValue(target, a);
                    }
                }
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<object>();
            foreach (GameObject go in Host.objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
            }
            Array result = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
            return (Object[])result;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool activeSelf = true, keptOnLoad;
        string objName;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }
        public override string name { get { return objName; } set { objName = value; } }

        public GameObject(string name, params Type[] components)
        {
            objName = name;
            bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
            transform = rect ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Host.objects.Add(this);
            foreach (Type t in components) if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public Component AddComponent(Type t)
        {
            foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type need in new[] { r.m_Type0, r.m_Type1 })
                    if (need != null && GetComponent(need) == null) AddComponent(need);
            var c = (Component)Activator.CreateInstance(t);
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component GetComponent(Type t)
        {
            foreach (Component c in components) if (t.IsInstanceOfType(c) && !c.isDestroyed) return c;
            return null;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components) if (c is T && !c.isDestroyed) list.Add((T)(object)c);
            return list.ToArray();
        }
        public T GetComponentInChildren<T>()
        {
            Component own = GetComponent(typeof(T));
            if (own != null) return (T)(object)own;
            foreach (Transform child in transform.children)
            {
                if (!child.gameObject.activeInHierarchy) continue;
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was == activeInHierarchy) return;
            if (value) Host.Wake(this, true, Host.inFrame);
            else Host.SendToTree(this, "OnDisable");
        }

        public bool CompareTag(string t) { return tag == t; }

        /// <summary>
        /// Unity throws when the tag is not defined in the project. This stub has no list of tags,
        /// so an unknown tag simply gives null.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string t)
        {
            foreach (GameObject go in Host.objects) if (go.tag == t && go.activeInHierarchy && !go.Gone) return go;
            return null;
        }
        public static GameObject FindWithTag(string t) { return FindGameObjectWithTag(t); }
        public static GameObject[] FindGameObjectsWithTag(string t)
        {
            return Host.objects.FindAll(go => go.tag == t && go.activeInHierarchy && !go.Gone).ToArray();
        }

        internal GameObject CloneInto(Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(name);
            map[this] = copy;
            copy.tag = tag; copy.layer = layer; copy.activeSelf = activeSelf;
            if (transform is RectTransform)
            {
                copy.components.Remove(copy.transform);
                copy.transform = new RectTransform { gameObject = copy };
                copy.components.Insert(0, copy.transform);
            }
            map[transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                Component cc = c.Copy();
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in transform.children.ToArray()) child.gameObject.CloneInto(copy.transform, map);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool Gone { get { return isDestroyed || gameObject == null || gameObject.isDestroyed; } }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public bool CompareTag(string t) { return gameObject.tag == t; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

        internal virtual Component Copy()
        {
            // MemberwiseClone copies every field, including private and unserialized ones, and the
            // copy shares any list or other reference with the original. Unity copies only
            // serialized fields and gives each copy its own serialized lists.
            var c = (Component)MemberwiseClone();
            if (c is MonoBehaviour) { ((MonoBehaviour)c).awoken = false; ((MonoBehaviour)c).started = false; }
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                var mb = this as MonoBehaviour;
                if (mb != null && mb.awoken && gameObject.activeInHierarchy) Host.Send(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine(this, routine);
            Host.coroutines.Add(co);
            co.Advance();
            return co;
        }

        public void StopAllCoroutines() { foreach (Coroutine co in Host.coroutines) if (co.owner == this) co.done = true; }

        public static void print(object message) { Debug.Log(message); }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        float waitUntil;
        internal bool done;
        internal readonly int startFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            startFrame = Host.frameCount;
        }

        // Runs the routine to its next yield; WaitForSeconds waits in game time, anything else a frame.
        internal void Advance()
        {
            if (done || waitUntil > Time.time) return;
            if (!routine.MoveNext()) { done = true; return; }
            // In Unity, yielding a Coroutine or a nested IEnumerator waits until that routine
            // finishes. Here any value other than WaitForSeconds, including those two, waits only
            // one frame, and a nested IEnumerator is never run.
            var wait = routine.Current as WaitForSeconds;
            if (wait != null) waitUntil = Time.time + wait.seconds;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1;
        /// <summary>
        /// Unity's attribute also has constructors for two and three types, and a third field. Here
        /// only the one-type constructor exists, so m_Type1 is set only by assigning it directly.
        /// </summary>
        public RequireComponent(Type type) { m_Type0 = type; }
    }
}
