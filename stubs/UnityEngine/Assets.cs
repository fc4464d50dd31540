// Stand-in for Unity's asset loading (Resources, AssetBundle, AssetBundleManifest) over JSON prefab descriptions.
//
// Rules:
// - A prefab description is a JSON object node: {"name":"Root","active":true,"tag":"..","layer":5,
//   "components":[{"type":"UnityEngine.UI.Text","text":"Hi"}, ...],"children":[node, ...]}.
//   Every node gets a RectTransform; a component entry of type "RectTransform"/"Transform" sets values on it.
//   Other component keys name fields (any access level) or settable properties. Values: numbers, strings, bools,
//   enums by name, arrays (T[] / List<T>), objects for [Serializable] classes, vectors/colors/rects/quaternions as
//   arrays [x,y(,z,w)] or objects {"x":..}, colors also "#RRGGBB[AA]", quaternions [x,y,z] as Euler angles.
//   A GameObject/Component-typed value is a path inside the prefab: "" = root, "a/b", optionally "a/b:TypeName";
//   any other Object-typed value (Sprite, Material, ...) is a blank placeholder with that name.
// - Resources.Load(path): Application.dataPath/Resources/<path>.json is a prefab description; otherwise a file
//   Resources/<path>.* is a TextAsset; otherwise blank art of the asked type (GameObject: null).
// - AssetBundle bytes (LoadFromMemory) are a JSON bundle description:
//   {"assets":{"<name>":node or "TypeName"}, "dependencies":{"<bundle>":["<dep>",...]}, "scenes":["<scene>"]}.
//   "dependencies" serves LoadAsset<AssetBundleManifest>(...). Bytes that are not JSON give an empty bundle.
//   Asset names match without case and without folder/extension; a missing non-GameObject asset is blank art of the asked type.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        static Resources() { PlayerLoopDriver.s_OnReset += () => s_Cache.Clear(); }
        static string Root { get { return Path.Combine(Application.dataPath, "Resources"); } }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type)
        {
            string key = path + "|" + type.FullName;
            if (s_Cache.TryGetValue(key, out var o) && o) return o;
            string json = Path.Combine(Root, path + ".json");
            bool wantGo = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            // In Unity a .json file under Resources is a TextAsset; here it is read as a prefab
            // description for GameObject, component and Object requests, and only a TextAsset
            // request reads it as text.
            if (wantGo && File.Exists(json)) o = Prefab.AsAsset(Prefab.Build(JsonDocument.Parse(File.ReadAllText(json)).RootElement, Path.GetFileName(path)), type);
            else
            {
                // Unity returns null when nothing is at the path; here only GameObject, component
                // and Object requests can end null, and any other type gets blank art.
                var dir = Path.GetDirectoryName(Path.Combine(Root, path));
                var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
                if (file != null && (type == typeof(Object) || type == typeof(TextAsset))) o = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
                else o = wantGo ? null : Prefab.Blank(type, Path.GetFileName(path));
            }
            if (o != null) s_Cache[key] = o;
            return o;
        }
        /// <summary>
        /// Unity frees unreferenced assets here; this frees nothing and leaves the Load cache as it
        /// is.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return AsyncOperation.Done(); }
    }


    public class AssetBundle : Object
    {
        readonly Dictionary<string, JsonElement> m_Assets = new Dictionary<string, JsonElement>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        Dictionary<string, string[]> m_Deps = new Dictionary<string, string[]>();
        string[] m_Scenes = new string[0];

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            if (binary == null) return null;
            var ab = new AssetBundle();
            // Unity returns null for bytes that are not an asset bundle; here a JsonException is
            // swallowed and an empty bundle is returned.
            try { ab.Read(JsonDocument.Parse(binary).RootElement); } catch (JsonException) { }
            return ab;
        }

        void Read(JsonElement root)
        {
            if (root.ValueKind != JsonValueKind.Object) return;
            if (root.TryGetProperty("assets", out var a)) foreach (var p in a.EnumerateObject()) m_Assets[p.Name] = p.Value.Clone();
            if (root.TryGetProperty("dependencies", out var d)) m_Deps = d.EnumerateObject().ToDictionary(p => p.Name, p => p.Value.EnumerateArray().Select(x => x.GetString()).ToArray());
            if (root.TryGetProperty("scenes", out var s)) m_Scenes = s.EnumerateArray().Select(x => x.GetString()).ToArray();
        }

        public bool isStreamedSceneAssetBundle { get { return m_Scenes.Length > 0; } }
        public string[] GetAllScenePaths() { return m_Scenes; }
        static string Key(string name) { return Path.GetFileNameWithoutExtension(name); }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        public Object LoadAsset(string name, Type type)
        {
            // Unity finds the manifest only as the asset named AssetBundleManifest in the manifest
            // bundle; here any name in any bundle gives a new manifest built from this bundle's
            // dependencies.
            if (type == typeof(AssetBundleManifest)) return new AssetBundleManifest(m_Deps) { name = name };
            string k = Key(name);
            bool wantGo = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            if (m_Assets.TryGetValue(k, out var e))
            {
                if (e.ValueKind == JsonValueKind.Object)
                {
                    // Unity returns null when the asset is not of the asked type; here a prefab
                    // entry asked for as, say, a Sprite gives blank art with the entry's name.
                    if (!wantGo) return Prefab.Blank(type, k);
                    if (!m_Loaded.TryGetValue(k, out var go) || !go) m_Loaded[k] = go = Prefab.Build(e, k);
                    return Prefab.AsAsset((GameObject)go, type);
                }
                if (type == typeof(Object)) type = Prefab.FindType(e.GetString(), typeof(Object)) ?? typeof(Object);
            }
            else if (wantGo) return null;
            // Unity returns null for a missing name or a mismatched type; here each such name and
            // type gets one blank object, cached so that later calls return the same one.
            if (!m_Loaded.TryGetValue(k + "|" + type.FullName, out var o)) m_Loaded[k + "|" + type.FullName] = o = Prefab.Blank(type, k);
            return o;
        }
        public T[] LoadAllAssets<T>() where T : Object
        {
            return m_Assets.Where(kv => typeof(T).IsAssignableFrom(kv.Value.ValueKind == JsonValueKind.Object ? typeof(GameObject) : Prefab.FindType(kv.Value.GetString(), typeof(Object)) ?? typeof(Object)))
                .Select(kv => LoadAsset(kv.Key, typeof(T))).OfType<T>().ToArray();
        }
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (var o in m_Loaded.Values) o.m_Destroyed = true;
            m_Loaded.Clear(); m_Destroyed = true;
        }
    }

    public class AssetBundleManifest : Object
    {
        readonly Dictionary<string, string[]> m_Deps;
        internal AssetBundleManifest(Dictionary<string, string[]> deps) { m_Deps = deps; }
        /// <summary>
        /// Unity exposes GetDirectDependencies publicly; this one is private and only feeds
        /// GetAllDependencies.
        /// </summary>
        string[] GetDirectDependencies(string bundle) { return m_Deps.TryGetValue(bundle, out var d) ? d : new string[0]; }
        public string[] GetAllDependencies(string bundle)
        {
            var r = new List<string>(); var q = new Queue<string>(GetDirectDependencies(bundle));
            while (q.Count > 0) { var d = q.Dequeue(); if (d == bundle || r.Contains(d)) continue; r.Add(d); foreach (var x in GetDirectDependencies(d)) q.Enqueue(x); }
            return r.ToArray();
        }
    }

    internal static class Prefab
    {
        const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        internal static Object AsAsset(GameObject go, Type type) { return go == null || !typeof(Component).IsAssignableFrom(type) ? go : go.GetComponent(type); }

        internal static Object Blank(Type type, string name)
        {
            if (type == typeof(Object) || type.IsAbstract) type = typeof(Object);
            var o = type == typeof(Texture) ? new Texture2D(2, 2) : (Object)Activator.CreateInstance(type, true);
            o.name = name; return o;
        }

        internal static Type FindType(string name, Type baseType)
        {
            var key = name + "|" + baseType.Name;
            if (s_Types.TryGetValue(key, out var t)) return t;
            var asms = AppDomain.CurrentDomain.GetAssemblies();
            t = asms.Select(a => a.GetType(name)).FirstOrDefault(x => x != null && baseType.IsAssignableFrom(x));
            if (t == null)
                foreach (var a in asms.OrderBy(a => a == typeof(Object).Assembly ? 0 : 1))
                {
                    Type[] ts; try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException ex) { ts = ex.Types.Where(x => x != null).ToArray(); }
                    t = ts.FirstOrDefault(x => x.Name == name && baseType.IsAssignableFrom(x));
                    if (t != null) break;
                }
            return s_Types[key] = t;
        }

        internal static GameObject Build(JsonElement node, string name)
        {
            var pending = new List<Action>();
            var root = Node(node, null, name, pending);
            foreach (var a in pending) a();
            return root;
        }
        static GameObject Node(JsonElement n, GameObject root, string defName, List<Action> pending)
        {
            var go = new GameObject(Str(n, "name") ?? defName, true);
            go.ReplaceTransform(new RectTransform());
            root = root ?? go;
            if (n.TryGetProperty("active", out var a)) go.m_ActiveSelf = a.GetBoolean();
            if (n.TryGetProperty("tag", out var tg)) go.tag = tg.GetString();
            if (n.TryGetProperty("layer", out var ly)) go.layer = ly.GetInt32();
            if (n.TryGetProperty("components", out var cs))
                foreach (var c in cs.EnumerateArray())
                {
                    var tn = Str(c, "type"); var t = FindType(tn, typeof(Component));
                    if (t == null) { Debug.LogError("Prefab " + defName + ": unknown component type " + tn); continue; }
                    Component comp = typeof(Transform).IsAssignableFrom(t) ? go.transform : go.AttachComponent((Component)Activator.CreateInstance(t, true), false);
                    var r = root; var el = c;
                    pending.Add(() => { foreach (var p in el.EnumerateObject()) if (p.Name != "type") SetMember(comp, p.Name, p.Value, r); });
                }
            if (n.TryGetProperty("children", out var ch))
                foreach (var c in ch.EnumerateArray())
                {
                    var cg = Node(c, root, "GameObject", pending);
                    cg.transform.m_Parent = go.transform; go.transform.m_Children.Add(cg.transform);
                }
            return go;
        }
        static string Str(JsonElement e, string k) { return e.ValueKind == JsonValueKind.Object && e.TryGetProperty(k, out var v) ? v.GetString() : null; }

        static void SetMember(object target, string name, JsonElement v, GameObject root)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, Inst | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(target, Convert(v, f.FieldType, root)); return; }
                var p = t.GetProperty(name, Inst | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite) { p.SetValue(target, Convert(v, p.PropertyType, root)); return; }
            }
            Debug.LogWarning("Prefab: " + target.GetType().Name + " has no member " + name);
        }

        internal static object Convert(JsonElement v, Type t, GameObject root)
        {
            if (v.ValueKind == JsonValueKind.Null) return null;
            if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (t == typeof(bool)) return v.ValueKind == JsonValueKind.String ? bool.Parse(v.GetString()) : v.GetBoolean();
            if (t.IsEnum) return v.ValueKind == JsonValueKind.Number ? Enum.ToObject(t, v.GetInt64()) : Enum.Parse(t, v.GetString().Replace('|', ','), true);
            if (t.IsPrimitive || t == typeof(decimal)) return System.Convert.ChangeType(v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText(), t, CultureInfo.InvariantCulture);
            if (typeof(Object).IsAssignableFrom(t))
            {
                var s = v.GetString();
                if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) || t == typeof(Object)) return Ref(root, s, t);
                return Blank(t, s);
            }
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                var et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                var items = v.EnumerateArray().Select(x => Convert(x, et, root)).ToList();
                if (t.IsArray) { var arr = Array.CreateInstance(et, items.Count); for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i); return arr; }
                var l = (IList)Activator.CreateInstance(t); foreach (var x in items) l.Add(x); return l;
            }
            if ((t == typeof(Color) || t == typeof(Color32)) && v.ValueKind == JsonValueKind.String)
            {
                var h = v.GetString().TrimStart('#'); if (h.Length == 6) h += "FF";
                var c = new Color32(Hex(h, 0), Hex(h, 2), Hex(h, 4), Hex(h, 6));
                return t == typeof(Color) ? (object)(Color)c : c;
            }
            if (t == typeof(Quaternion) && v.ValueKind == JsonValueKind.Array && v.GetArrayLength() == 3)
                return Quaternion.Euler((Vector3)Convert(v, typeof(Vector3), root));
            object o = t.IsValueType ? Activator.CreateInstance(t) : Activator.CreateInstance(t, true);
            if (v.ValueKind == JsonValueKind.Array)
            {
                var fs = t.GetFields(Inst).Where(f => !f.IsStatic).ToArray(); int i = 0;
                foreach (var x in v.EnumerateArray()) { if (i < fs.Length) fs[i].SetValue(o, Convert(x, fs[i].FieldType, root)); i++; }
            }
            else if (v.ValueKind == JsonValueKind.Object) foreach (var p in v.EnumerateObject()) SetMember(o, p.Name, p.Value, root);
            return o;
        }
        static byte Hex(string h, int i) { return byte.Parse(h.Substring(i, 2), NumberStyles.HexNumber); }

        static object Ref(GameObject root, string s, Type t)
        {
            string path = s, tn = null; int c = s.LastIndexOf(':');
            if (c >= 0) { path = s.Substring(0, c); tn = s.Substring(c + 1); }
            var tr = path.Length == 0 ? root.transform : root.transform.Find(path);
            if (tr == null) { Debug.LogWarning("Prefab " + root.name + ": no object at path '" + path + "'"); return null; }
            if (tn != null) { var ct = FindType(tn, typeof(Component)); return ct == null ? null : tr.gameObject.GetComponent(ct); }
            if (t == typeof(GameObject) || t == typeof(Object)) return tr.gameObject;
            return tr.gameObject.GetComponent(t);
        }
    }
}
