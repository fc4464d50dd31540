// Stand-in for Unity's UnityEngine.UI graphics (Graphic, Text, Image, RawImage, Shadow) and the text measuring they use.
using System;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public Material material;
        public virtual Texture mainTexture { get { return null; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
        public virtual void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = "";
        public Font font = new Font();
        public int fontSize = 14;
        public FontStyle fontStyle;
        static readonly TextGenerator s_Generator = new TextGenerator();
        /// <summary>
        /// Every Text shares one static generator in this stub, unlike Unity, where each Text has
        /// its own cached generator.
        /// </summary>
        public TextGenerator cachedTextGenerator { get { return s_Generator; } }
        public TextGenerationSettings GetGenerationSettings(Vector2 extents) { return new TextGenerationSettings { fontSize = fontSize, generationExtents = extents }; }
        public float preferredWidth { get { return s_Generator.GetPreferredWidth(text, GetGenerationSettings(Vector2.zero)); } }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        public Sprite sprite;
        public Type type;
        public float fillAmount = 1f;
        public FillMethod fillMethod;
        public override Texture mainTexture { get { return sprite != null && sprite.texture != null ? sprite.texture : Texture2D.whiteTexture; } }
        public override void SetNativeSize() { if (sprite != null && rectTransform != null) rectTransform.sizeDelta = sprite.rect.size; }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;
        public override Texture mainTexture { get { return texture; } }
    }

    public abstract class BaseMeshEffect : UIBehaviour { }

    public class Shadow : BaseMeshEffect
    {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
    }
}

namespace UnityEngine
{
    public struct TextGenerationSettings
    {
        public int fontSize;
        public Vector2 generationExtents;
    }

    // No fonts here: a wide (CJK) character counts one em, any other half an em, rich-text tags none; lines wrap at the extents' width.
    public sealed class TextGenerator
    {
        static readonly System.Text.RegularExpressions.Regex s_Tags = new System.Text.RegularExpressions.Regex("<[^>]*>");
        static float[] Measure(string str, TextGenerationSettings s)
        {
            float w = 0f, line = 0f, max = s.generationExtents.x; int lines = 1;
            foreach (char c in s_Tags.Replace(str ?? "", ""))
            {
                float cw = c == '\n' ? 0f : c > 0x2e80 ? s.fontSize : s.fontSize * 0.5f;
                if (c == '\n' || (max > 0f && line + cw > max)) { lines++; line = cw; } else line += cw;
                w = Math.Max(w, line);
            }
            return new[] { w, lines * s.fontSize * 1.2f };
        }
        public float GetPreferredWidth(string str, TextGenerationSettings settings) { return Measure(str, settings)[0]; }
        public float GetPreferredHeight(string str, TextGenerationSettings settings) { return Measure(str, settings)[1]; }
    }
}
