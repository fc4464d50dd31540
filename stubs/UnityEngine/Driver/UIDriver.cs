// Stand-in for a person at the screen: prints the active UI and clicks, types, presses keys and moves the joystick (shared by the Player and tests).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class UIDriver
    {
        // The joystick stand-in reads StickAxis or listens to StickChanged.
        public static Vector2 StickAxis;
        public static event Action<Vector2> StickChanged;

        static IEnumerable<GameObject> Roots() { return GameObject.s_All.Where(g => g.transform.m_Parent == null && g.activeInHierarchy).ToArray(); }

        // Every active root whose hierarchy holds a Canvas, as an indented tree of its active objects.
        public static string Screen()
        {
            var sb = new StringBuilder();
            foreach (var r in Roots()) if (r.GetComponentInChildren<Canvas>() != null) Print(r, 0, sb);
            return sb.ToString();
        }

        static void Print(GameObject go, int depth, StringBuilder sb)
        {
            sb.Append(' ', depth * 2).Append(go.name);
            foreach (var c in go.m_Components)
            {
                if (c is Behaviour b && !b.enabled) continue;
                if (c is Text t) sb.Append(" \"").Append((t.text ?? "").Replace("\n", "\\n")).Append('"');
                else if (c is InputField f) sb.Append(" [Input \"").Append(f.text).Append("\"]");
                else if (c is Toggle tg) sb.Append(" [Toggle ").Append(tg.isOn ? "on" : "off").Append(']');
                else if (c is Slider s) sb.Append(" [Slider ").Append(s.value.ToString(CultureInfo.InvariantCulture)).Append(']');
                else if (c is Button bt) sb.Append(bt.IsInteractable() ? " [Button]" : " [Button disabled]");
                else if (c is CanvasGroup g && (g.alpha == 0f || !g.blocksRaycasts)) sb.Append(" [hidden]");
            }
            sb.Append('\n');
            foreach (var ch in go.transform.m_Children) if (ch.gameObject.m_ActiveSelf) Print(ch.gameObject, depth + 1, sb);
        }

        static bool Is(string name, string part) { return name == part || name == part + "(Clone)"; }

        // "Root/child/grandchild" from a root, or else the first active object whose path ends with it.
        public static GameObject Find(string path)
        {
            var parts = path.Trim('/').Split('/');
            foreach (var r in Roots()) { var g = Walk(r, parts, 0); if (g != null) return g; }
            foreach (var r in Roots()) { var g = Tail(r, parts); if (g != null) return g; }
            return null;
        }

        // "name#N" is the Nth active sibling of that name (list cells share their template's name).
        static bool Is(GameObject go, string part)
        {
            int at = part.LastIndexOf('#');
            if (at <= 0 || go.transform.m_Parent == null || !int.TryParse(part.Substring(at + 1), out int n)) return Is(go.name, part);
            var same = go.transform.m_Parent.m_Children.Where(c => c.gameObject.m_ActiveSelf && Is(c.gameObject.name, part.Substring(0, at))).ToList();
            return n >= 1 && n <= same.Count && same[n - 1] == go.transform;
        }

        static GameObject Walk(GameObject go, string[] parts, int i)
        {
            if (!Is(go, parts[i])) return null;
            if (i == parts.Length - 1) return go;
            foreach (var ch in go.transform.m_Children)
                if (ch.gameObject.m_ActiveSelf) { var g = Walk(ch.gameObject, parts, i + 1); if (g != null) return g; }
            return null;
        }

        static GameObject Tail(GameObject go, string[] parts)
        {
            var g = Walk(go, parts, 0);
            if (g != null) return g;
            foreach (var ch in go.transform.m_Children)
                if (ch.gameObject.m_ActiveSelf) { g = Tail(ch.gameObject, parts); if (g != null) return g; }
            return null;
        }

        // Sends the event to the nearest object, from go up, that has an enabled handler for it, as the event system does.
        static void Send<T>(GameObject go, Action<T> call)
        {
            for (var t = go.transform; t != null; t = t.m_Parent)
            {
                var hs = t.m_GameObject.m_Components.Where(c => c is T && (!(c is Behaviour b) || b.isActiveAndEnabled)).ToArray();
                if (hs.Length == 0) continue;
                foreach (var h in hs) call((T)(object)h);
                return;
            }
        }

        // Pointer down, up and click on the object at path; false if it is missing or a CanvasGroup above blocks raycasts.
        public static bool Click(string path)
        {
            var go = Find(path);
            if (go == null || go.GetComponentsInParent<CanvasGroup>().Any(g => !g.blocksRaycasts)) return false;
            var e = new PointerEventData { pointerCurrentRaycast = new RaycastResult { gameObject = go } };
            Send<IPointerDownHandler>(go, h => h.OnPointerDown(e));
            Send<IPointerUpHandler>(go, h => h.OnPointerUp(e));
            Send<IPointerClickHandler>(go, h => h.OnPointerClick(e));
            return true;
        }

        // Sets the InputField's text (onValueChanged) and ends the edit (onEndEdit).
        public static bool Type(string path, string text)
        {
            var go = Find(path);
            var f = go == null ? null : go.GetComponentInParent<InputField>();
            if (f == null) return false;
            f.text = f.Typed(text);
            f.onEndEdit.Invoke(f.text);
            return true;
        }

        public static void Key(string name) { Input.SimulateKey((KeyCode)Enum.Parse(typeof(KeyCode), name, true)); }

        public static void Stick(float x, float y)
        {
            StickAxis = new Vector2(x, y);
            if (StickChanged != null) StickChanged(StickAxis);
        }
    }
}
