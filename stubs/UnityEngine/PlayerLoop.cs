// Stand-in for Unity's player loop: life-cycle messages by name (reflection), coroutines, Invoke, deferred Destroy, Instantiate's deep copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

#pragma warning disable SYSLIB0050
namespace UnityEngine
{
    internal static class Lifecycle
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string, bool), MethodInfo> s_Cache = new Dictionary<(Type, string, bool), MethodInfo>();

        internal static MethodInfo Find(Type t, string name, bool arg)
        {
            var key = (t, name, arg);
            if (s_Cache.TryGetValue(key, out var m)) return m;
            for (var ty = t; ty != null && m == null && ty != typeof(Component); ty = ty.BaseType)
                m = ty.GetMethods(All).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == (arg ? 1 : 0))
                    ?? (arg ? null : ty.GetMethods(All).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 1 && x.GetParameters()[0].IsOptional));
            return s_Cache[key] = m;
        }

        internal static object Call(Component c, string name, object arg = null, bool hasArg = false)
        {
            var m = Find(c.GetType(), name, hasArg);
            if (m == null) return null;
            try
            {
                var ps = m.GetParameters();
                var r = m.Invoke(c, ps.Length == 0 ? null : new[] { hasArg ? arg : Type.Missing });
                if (r is IEnumerator e && c is MonoBehaviour mb && (name == "Start" || name == "Awake" || name == "OnEnable" || name == "OnLevelWasLoaded")) return mb.StartCoroutine(e);
                return r;
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
            return null;
        }

        internal static void Activate(Component c)
        {
            if (!(c is Behaviour b) || c.m_Destroyed) return;
            if (!b.m_Awoken) { b.m_Awoken = true; Call(c, "Awake"); }
            if (b.m_Enabled && !c.m_Destroyed && c.m_GameObject.activeInHierarchy) Call(c, "OnEnable");
        }

        internal static void Deactivate(Component c)
        {
            if (!(c is Behaviour b) || !b.m_Awoken) return;
            if (b.m_Enabled) Call(c, "OnDisable");
            if (c is MonoBehaviour mb) PlayerLoopDriver.StopCoroutines(mb, x => true);
        }

        internal static void Destroyed(Component c)
        {
            if (c is Behaviour b && b.m_Awoken) Call(c, "OnDestroy");
            if (c is MonoBehaviour mb) { PlayerLoopDriver.StopCoroutines(mb, x => true); PlayerLoopDriver.CancelInvoke(mb, null); }
        }

        internal static void HierarchyChanged(GameObject go, bool nowActive)
        {
            var list = new List<GameObject>(); Walk(go, list);
            foreach (var g in list)
                foreach (var c in g.m_Components.ToArray())
                {
                    if (g.activeInHierarchy != nowActive) break;
                    if (nowActive) Activate(c); else Deactivate(c);
                }
        }
        static void Walk(GameObject g, List<GameObject> list)
        {
            if (!g.m_ActiveSelf && list.Count > 0) return;
            list.Add(g);
            foreach (var ch in g.transform.m_Children) Walk(ch.m_GameObject, list);
        }
    }

    internal static class Cloner
    {
        const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Assembly s_Engine = typeof(Object).Assembly;

        internal static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            map = map ?? new Dictionary<Object, Object>();
            var root = Tree(src, map);
            foreach (var kv in map) if (kv.Key is Component c) CopyFields(c, kv.Value, c.GetType(), map, 0);
            root.name = src.name + "(Clone)";
            bool act = src.m_ActiveSelf; root.m_ActiveSelf = false;
            root.transform.SetParent(parent, false);
            root.SetActive(act);
            return root;
        }
        static GameObject Tree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, false) { tag = src.tag, layer = src.layer, m_ActiveSelf = src.m_ActiveSelf };
            map[src] = go;
            if (src.transform is RectTransform) go.ReplaceTransform(new RectTransform());
            map[src.transform] = go.transform;
            foreach (var c in src.m_Components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                go.AttachComponent(n, false); map[c] = n;
            }
            foreach (var ch in src.transform.m_Children)
            {
                var cg = Tree(ch.m_GameObject, map);
                cg.transform.m_Parent = go.transform; go.transform.m_Children.Add(cg.transform);
            }
            return go;
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0 || typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            return f.DeclaringType.Assembly == s_Engine || f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }
        static void CopyFields(object src, object dst, Type t, Dictionary<Object, Object> map, int depth)
        {
            for (var ty = t; ty != null && ty != typeof(object); ty = ty.BaseType)
                foreach (var f in ty.GetFields(Inst))
                    if (IsSerialized(f) && TryCopy(f.GetValue(src), f.FieldType, map, depth, out var v)) f.SetValue(dst, v);
        }
        static bool TryCopy(object v, Type ft, Dictionary<Object, Object> map, int depth, out object r)
        {
            r = v;
            // A null field is copied as null in this stub. Unity's serializer never keeps a field
            // of a [Serializable] class null: the clone gets a new instance.
            if (v == null || v is string || v.GetType().IsValueType) return true;
            if (v is Object o) { if (map.TryGetValue(o, out var m)) r = m; return true; }
            if (depth > 8 || v is Delegate) return false;
            var t = v.GetType();
            if (t.IsArray)
            {
                var a = (Array)v; var na = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { if (!TryCopy(a.GetValue(i), t.GetElementType(), map, depth + 1, out var e)) return false; na.SetValue(e, i); }
                r = na; return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var et = t.GetGenericArguments()[0]; if (typeof(Delegate).IsAssignableFrom(et)) return false;
                var nl = (IList)Activator.CreateInstance(t);
                foreach (var e in (IList)v) { if (!TryCopy(e, et, map, depth + 1, out var ne)) return false; nl.Add(ne); }
                r = nl; return true;
            }
            // Plain objects are copied by their runtime type here, so a derived object held in a
            // base-typed field stays derived in the clone. Unity serializes by the declared field
            // type (unless [SerializeReference] is used), so it would drop the derived part.
            if (t.Assembly == typeof(object).Assembly || !((t.Attributes & TypeAttributes.Serializable) != 0 || t.Assembly == s_Engine) || t.IsGenericType) return false;
            // Types without a parameterless constructor are still copied here, by creating an
            // uninitialized object and filling its serialized fields.
            var n = t.GetConstructor(Type.EmptyTypes) != null || t.GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            CopyFields(v, n, t, map, depth + 1);
            r = n; return true;
        }
    }

    /// <summary>Runs the frames. Used by the Player and the tests.</summary>
    public static class PlayerLoopDriver
    {
        class Inv { public MonoBehaviour mb; public string name; public float at; }
        static readonly List<Coroutine> s_Co = new List<Coroutine>();
        static readonly List<Inv> s_Inv = new List<Inv>();
        static readonly List<KeyValuePair<Object, float>> s_Destroy = new List<KeyValuePair<Object, float>>();
        internal static event Action s_OnReset;

        static int s_MainThread;
        internal static bool OnMainThread { get { return s_MainThread == 0 || s_MainThread == Environment.CurrentManagedThreadId; } }

        public static void Tick(float deltaTime)
        {
            s_MainThread = Environment.CurrentManagedThreadId;
            Time.Advance(deltaTime);
            SceneManager.ProcessPending();
            var mbs = Behaviours();
            foreach (var mb in mbs) if (!mb.m_Started && Live(mb)) { mb.m_Started = true; Lifecycle.Call(mb, "Start"); }
            // FixedUpdate runs exactly once per Tick in this stub, whatever deltaTime is. Unity
            // instead runs it on a fixed timestep, which can mean zero or several calls in one
            // frame.
            foreach (var mb in mbs) if (mb.m_Started && Live(mb)) Lifecycle.Call(mb, "FixedUpdate");
            RunCoroutines(0);
            foreach (var mb in mbs) if (mb.m_Started && Live(mb)) Lifecycle.Call(mb, "Update");
            RunCoroutines(1);
            foreach (var i in s_Inv.ToArray())
            {
                if (i.mb.m_Destroyed) { s_Inv.Remove(i); continue; }
                if (Time.time < i.at) continue;
                s_Inv.Remove(i);
                Lifecycle.Call(i.mb, i.name);
            }
            foreach (var mb in mbs) if (mb.m_Started && Live(mb)) Lifecycle.Call(mb, "LateUpdate");
            RunCoroutines(2);
            foreach (var d in s_Destroy.ToArray()) if (d.Value <= Time.time) { s_Destroy.Remove(d); Object.DestroyNow(d.Key); }
            Input.EndFrame();
        }

        public static void Quit()
        {
            Broadcast("OnApplicationQuit", null, false);
            foreach (var go in GameObject.s_All.Where(g => g.transform.m_Parent == null).ToArray()) Object.DestroyNow(go);
        }
        public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused, true); }

        public static void Reset()
        {
            foreach (var go in GameObject.s_All.Where(g => g.transform.m_Parent == null).ToArray()) Object.DestroyNow(go);
            GameObject.s_All.Clear(); s_Co.Clear(); s_Inv.Clear(); s_Destroy.Clear();
            s_OnReset?.Invoke();
        }

        internal static void Broadcast(string msg, object arg, bool hasArg)
        {
            foreach (var mb in Behaviours()) if (mb.m_Awoken && !mb.m_Destroyed) Lifecycle.Call(mb, msg, arg, hasArg);
        }
        static bool Live(MonoBehaviour mb) { return !mb.m_Destroyed && mb.m_Enabled && mb.m_GameObject.activeInHierarchy; }
        static List<MonoBehaviour> Behaviours()
        {
            var r = new List<MonoBehaviour>();
            foreach (var go in GameObject.s_All.ToArray()) if (go.activeInHierarchy) foreach (var c in go.m_Components) if (c is MonoBehaviour mb) r.Add(mb);
            return r;
        }

        internal static void ScheduleDestroy(Object o, float at) { s_Destroy.Add(new KeyValuePair<Object, float>(o, at)); }

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator r)
        {
            if (r == null) return null;
            if (!mb.m_GameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!"); return null; }
            var co = new Coroutine { m_Owner = mb };
            co.m_Stack.Push(r); s_Co.Add(co); Step(co);
            return co;
        }
        internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> which)
        {
            foreach (var c in s_Co) if (c.m_Owner == (object)mb && which(c)) c.m_Done = true;
        }
        static void Step(Coroutine co)
        {
            try
            {
                while (co.m_Stack.Count > 0 && !co.m_Done)
                {
                    var e = co.m_Stack.Peek();
                    if (!e.MoveNext()) { co.m_Stack.Pop(); continue; }
                    var y = e.Current;
                    if (y is IEnumerator ie) { co.m_Stack.Push(ie); continue; }
                    co.m_Wait = y; co.m_Frame = Time.frameCount;
                    if (y is WaitForSeconds w) co.m_Until = Time.time + w.m_Seconds;
                    return;
                }
            }
            catch (Exception ex) { Debug.LogException(ex); }
            co.m_Done = true;
        }
        static void RunCoroutines(int phase)
        {
            foreach (var co in s_Co.ToArray())
            {
                if (!co.m_Done && (co.m_Owner.m_Destroyed || !co.m_Owner.m_GameObject.activeInHierarchy)) co.m_Done = true;
                if (co.m_Done) { s_Co.Remove(co); continue; }
                var w = co.m_Wait; bool next = Time.frameCount > co.m_Frame, go;
                if (w is WaitForEndOfFrame) go = phase == 2;
                else if (w is WaitForFixedUpdate) go = phase == 0 && next;
                else if (phase != 1) go = false;
                else if (w is WaitForSeconds) go = next && Time.time >= co.m_Until;
                else if (w is Coroutine c) go = c.m_Done;
                else if (w is AsyncOperation ao) go = ao.isDone;
                else go = next;
                if (go) Step(co);
                if (co.m_Done) s_Co.Remove(co);
            }
        }

        internal static void AddInvoke(MonoBehaviour mb, string name, float t) { s_Inv.Add(new Inv { mb = mb, name = name, at = Time.time + t }); }
        internal static void CancelInvoke(MonoBehaviour mb, string name) { s_Inv.RemoveAll(i => i.mb == (object)mb && (name == null || i.name == name)); }
        internal static bool IsInvoking(MonoBehaviour mb, string name) { return s_Inv.Any(i => i.mb == (object)mb && (name == null || i.name == name)); }
    }
}
