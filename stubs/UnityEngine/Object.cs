// Stand-in for UnityEngine.Object / GameObject / Component / Behaviour / MonoBehaviour: plain C# object model.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }

    public class Object
    {
        static int s_NextId;
        [NonSerialized] internal int m_Id = ++s_NextId;
        [NonSerialized] internal bool m_Destroyed;
        [NonSerialized] internal string m_Name = "";
        public virtual string name { get { return m_Name; } set { m_Name = value; } }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() { return m_Id; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override int GetHashCode() { return m_Id; }
        public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && m_Destroyed; }
        static bool IsNull(Object o) { return o is null || o.m_Destroyed; }
        public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) PlayerLoopDriver.ScheduleDestroy(obj, Time.time + t); }
        public static void DestroyImmediate(Object obj) { DestroyNow(obj); }
        internal static void DestroyNow(Object obj)
        {
            if (IsNull(obj)) return;
            if (obj is GameObject go) go.DestroyGO();
            else if (obj is Component c) { if (c is Transform) { c.gameObject.DestroyGO(); return; } c.gameObject.RemoveComponent(c); }
            else obj.m_Destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.m_DontDestroy = true;
        }

        public static Object Instantiate(Object original) { return Instantiate(original, null); }
        public static Object Instantiate(Object original, Transform parent)
        {
            if (original is GameObject go) return Cloner.Clone(go, parent, null);
            if (original is Component c) { var map = new Dictionary<Object, Object>(); Cloner.Clone(c.gameObject, parent, map); return map[c]; }
            Object o = (Object)original.MemberwiseClone(); o.m_Id = ++s_NextId; o.name = original.name + "(Clone)"; return o;
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }

        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var r = new List<Object>();
            foreach (var go in GameObject.s_All.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) r.Add(go);
                foreach (var c in go.m_Components) if (type.IsInstanceOfType(c)) r.Add(c);
            }
            return r.ToArray();
        }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_All = new List<GameObject>();
        [NonSerialized] internal readonly List<Component> m_Components = new List<Component>();
        [NonSerialized] internal bool m_ActiveSelf = true, m_DontDestroy, m_IsAsset;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false) { foreach (var t in components) AddComponent(t); }
        internal GameObject(string name, bool asset)
        {
            m_Name = name; m_IsAsset = asset;
            var t = new Transform(); t.m_GameObject = this; m_Components.Add(t);
            if (!asset) s_All.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)m_Components[0]; } }
        public bool activeSelf { get { return m_ActiveSelf; } }
        public bool activeInHierarchy { get { if (m_IsAsset || m_Destroyed) return false; for (var t = transform; t != null; t = t.m_Parent) if (!t.m_GameObject.m_ActiveSelf) return false; return true; } }
        /// <summary>
        /// Only compares strings in this stub, so an unknown tag just gives false, whereas Unity
        /// rejects a tag that is not defined.
        /// </summary>
        public bool CompareTag(string t) { return tag == t; }
        /// <summary>
        /// Always the active scene in this stub, whereas Unity returns the scene the object
        /// actually belongs to.
        /// </summary>
        public SceneManagement.Scene scene { get { return SceneManagement.SceneManager.GetActiveScene(); } }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed) return;
            bool before = activeInHierarchy; m_ActiveSelf = value;
            if (before != activeInHierarchy) Lifecycle.HierarchyChanged(this, !before);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var rt in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 }) if (rt != null && GetComponent(rt) == null) AddComponent(rt);
            if (type == typeof(RectTransform) && !(transform is RectTransform)) return ReplaceTransform(new RectTransform());
            if (typeof(Transform).IsAssignableFrom(type)) return GetComponent(type);
            var c = (Component)Activator.CreateInstance(type, true);
            return AttachComponent(c, true);
        }
        internal Component AttachComponent(Component c, bool live)
        {
            c.m_GameObject = this; m_Components.Add(c);
            if (live && activeInHierarchy) Lifecycle.Activate(c);
            return c;
        }
        internal RectTransform ReplaceTransform(RectTransform rt)
        {
            var old = transform; rt.m_GameObject = this;
            rt.m_LocalPosition = old.m_LocalPosition; rt.m_LocalRotation = old.m_LocalRotation; rt.m_LocalScale = old.m_LocalScale;
            rt.m_Parent = old.m_Parent; rt.m_Children = old.m_Children;
            if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
            foreach (var ch in rt.m_Children) ch.m_Parent = rt;
            m_Components[0] = rt; return rt;
        }
        internal void RemoveComponent(Component c)
        {
            if (!m_Components.Contains(c)) return;
            if (activeInHierarchy) Lifecycle.Deactivate(c);
            Lifecycle.Destroyed(c);
            m_Components.Remove(c); c.m_Destroyed = true;
        }
        internal void DestroyGO()
        {
            if (m_Destroyed) return;
            bool act = activeInHierarchy;
            foreach (var go in Descendants().ToArray()) { foreach (var c in go.m_Components.ToArray()) { if (act && go.activeInHierarchy) Lifecycle.Deactivate(c); } }
            foreach (var go in Descendants()) { foreach (var c in go.m_Components.ToArray()) { Lifecycle.Destroyed(c); c.m_Destroyed = true; } go.m_Destroyed = true; s_All.Remove(go); }
            var t = transform; if (t.m_Parent != null) { t.m_Parent.m_Children.Remove(t); t.m_Parent = null; }
        }
        internal IEnumerable<GameObject> Descendants()
        {
            yield return this;
            foreach (var ch in transform.m_Children.ToArray()) foreach (var g in ch.m_GameObject.Descendants()) yield return g;
        }

        public Component GetComponent(Type type) { foreach (var c in m_Components) if (type.IsInstanceOfType(c)) return c; return null; }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public T[] GetComponents<T>() { return m_Components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { var r = new List<T>(); Collect(includeInactive, r, true); return r.ToArray(); }
        void Collect<T>(bool inactive, List<T> r, bool first)
        {
            if (!inactive && !(first ? activeInHierarchy || m_IsAsset : m_ActiveSelf)) return;
            r.AddRange(m_Components.OfType<T>());
            foreach (var ch in transform.m_Children) ch.m_GameObject.Collect(inactive, r, false);
        }
        /// <summary>
        /// Both parent lookups walk every ancestor whether active or not and ignore
        /// includeInactive, whereas Unity skips inactive objects unless includeInactive is true.
        /// </summary>
        public T GetComponentInParent<T>() { return GetComponentsInParent<T>().FirstOrDefault(); }
        public T[] GetComponentsInParent<T>(bool includeInactive = false) { var r = new List<T>(); for (var t = transform; t != null; t = t.m_Parent) r.AddRange(t.m_GameObject.GetComponents<T>()); return r.ToArray(); }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var g in s_All) if (g.transform.m_Parent == null && g.activeInHierarchy && g.name == parts[0]) { var t = g.transform.Find(parts[1]); if (t != null && t.gameObject.activeInHierarchy) return t.gameObject; }
                return null;
            }
            return s_All.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }


    public class Component : Object
    {
        [NonSerialized] internal GameObject m_GameObject;
        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject?.transform; } }
        public override string name { get { return m_GameObject != null ? m_GameObject.name : m_Name; } set { if (m_GameObject != null) m_GameObject.name = value; else m_Name = value; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
        public bool CompareTag(string t) { return m_GameObject.tag == t; }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
        public T[] GetComponentsInParent<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInParent<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (m_GameObject != null && m_GameObject.activeInHierarchy && m_Awoken) { if (value) Lifecycle.Call(this, "OnEnable"); else Lifecycle.Call(this, "OnDisable"); }
            }
        }
        public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; } }
        [NonSerialized] internal bool m_Awoken, m_Started;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal object m_Wait;
        internal int m_Frame;
        internal float m_Until;
        internal bool m_Done;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoopDriver.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var r = Lifecycle.Call(this, methodName, value, value != null) as IEnumerator;
            return r == null ? null : StartCoroutine(r);
        }
        public void StopCoroutine(IEnumerator routine) { PlayerLoopDriver.StopCoroutines(this, c => c.m_Stack.Contains(routine)); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.m_Done = true; }
        /// <summary>
        /// Matches any coroutine whose outermost iterator's type name contains the method name in
        /// angle brackets, so it can also stop routines started from an IEnumerator, whereas
        /// Unity's string overload stops only coroutines that were started by name.
        /// </summary>
        public void StopCoroutine(string methodName) { PlayerLoopDriver.StopCoroutines(this, c => c.m_Stack.Count > 0 && c.m_Stack.Last().GetType().Name.Contains("<" + methodName + ">")); }
        public void StopAllCoroutines() { PlayerLoopDriver.StopCoroutines(this, c => true); }

        public void Invoke(string methodName, float time) { PlayerLoopDriver.AddInvoke(this, methodName, time); }
        public void CancelInvoke() { PlayerLoopDriver.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { PlayerLoopDriver.CancelInvoke(this, methodName); }
        public bool IsInvoking() { return PlayerLoopDriver.IsInvoking(this, null); }
        public bool IsInvoking(string methodName) { return PlayerLoopDriver.IsInvoking(this, methodName); }
    }

    public class YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public virtual void Reset() { }
    }
    public sealed class WaitForSeconds : YieldInstruction { internal float m_Seconds; public WaitForSeconds(float seconds) { m_Seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) : this(requiredComponent, requiredComponent2) { m_Type2 = requiredComponent3; }
    }
}
