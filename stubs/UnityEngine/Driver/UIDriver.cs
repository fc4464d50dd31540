// Stand-in for a person at the screen: prints the active UI and clicks, types, slides, presses keys and holds a finger on the joystick (shared by the Player and tests).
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
        // The dynamic joystick's stand-in (EasyTouch) listens to StickChanged.
        public static event Action<Vector2> StickChanged;
        // The fixed pad that the finger holds, and the finger.
        static Behaviour s_Pad;
        static PointerEventData s_Finger;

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
                foreach (var h in hs) Handle(() => call((T)(object)h));
                return;
            }
        }

        // As the event system does, a handler's exception is logged and the frame goes on.
        static void Handle(Action a)
        {
            try { a(); }
            catch (Exception ex) { Debug.LogException(ex); }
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
            Handle(() => f.text = f.Typed(text));
            Handle(() => f.onEndEdit.Invoke(f.text));
            return true;
        }

        // Sets the Slider's value as a drag along it would (onValueChanged).
        public static bool Slide(string path, float value)
        {
            var go = Find(path);
            var s = go == null ? null : go.GetComponentInParent<Slider>();
            if (s == null) return false;
            Handle(() => s.value = value);
            return true;
        }

        public static void Key(string name) { Input.SimulateKey((KeyCode)Enum.Parse(typeof(KeyCode), name, true)); }

        // A finger on the joystick that the game shows. The dynamic one hears StickChanged. On a fixed pad (an object whose
        // component takes a press and a drag), the finger presses the pad's centre and drags toward (x, y), 1 being half
        // the pad's width, and stays there over the frames until (0, 0) lifts it.
        public static void Stick(float x, float y)
        {
            var axis = new Vector2(x, y);
            Handle(() => StickChanged?.Invoke(axis));
            if (!s_Pad) s_Finger = null;
            if (axis == Vector2.zero)
            {
                if (s_Finger != null) Send<IPointerUpHandler>(s_Pad.gameObject, h => h.OnPointerUp(s_Finger));
                s_Finger = null;
                return;
            }
            if (s_Finger == null)
            {
                s_Pad = GameObject.s_All.Where(g => g.activeInHierarchy).SelectMany(g => g.m_Components).OfType<Behaviour>().FirstOrDefault(c => c.enabled
                    && c is IPointerDownHandler && c is IDragHandler && c.GetType().GetMethod("OnDrag").DeclaringType != typeof(EventTrigger));
                if (s_Pad == null) return;
                Vector2 centre = ScreenPoint(s_Pad.transform, Vector2.zero);
                s_Finger = new PointerEventData { position = centre, pressPosition = centre, pointerCurrentRaycast = new RaycastResult { gameObject = s_Pad.gameObject } };
                Send<IPointerDownHandler>(s_Pad.gameObject, h => h.OnPointerDown(s_Finger));
            }
            Vector2 to = ScreenPoint(s_Pad.transform, axis * ((RectTransform)s_Pad.transform).rect.width / 2);
            s_Finger.delta = to - s_Finger.position;
            s_Finger.position = to;
            Send<IDragHandler>(s_Pad.gameObject, h => h.OnDrag(s_Finger));
        }

        // Where a point of a UI object is on the screen: through the camera of its canvas.
        static Vector2 ScreenPoint(Transform t, Vector2 local) { return t.GetComponentInParent<Canvas>().worldCamera.WorldToScreenPoint(t.TransformPoint(local)); }
    }
}
