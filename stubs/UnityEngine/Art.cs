// Stand-in for Unity's art assets and devices (textures, sprites, materials, fonts, audio, animation, camera, renderers,
// microphone, web cam, Android bridge): blank placeholders that keep their values; nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Texture : Object
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        Color32[] m_Pixels;
        public Texture2D(int width, int height) { Resize(width, height); }
        internal Texture2D() : this(2, 2) { }
        void Resize(int w, int h) { width = w; height = h; m_Pixels = new Color32[w * h]; }
        public Color32[] GetPixels32() { return (Color32[])m_Pixels.Clone(); }
        /// <summary>
        /// Unity throws unless the array holds exactly width×height pixels; this copies as many as
        /// both arrays hold and keeps the rest.
        /// </summary>
        public void SetPixels32(Color32[] colors) { Array.Copy(colors, m_Pixels, Math.Min(colors.Length, m_Pixels.Length)); }
        public void Apply() { }
        /// <summary>
        /// Unity returns a shared all-white 4x4 texture; each read here makes a new 4x4 whose
        /// pixels are all zero.
        /// </summary>
        public static Texture2D whiteTexture { get { return new Texture2D(4, 4); } }

        // Images are kept as a raw block: "RAWIMG1", width, height (int32), then RGBA bytes. Other bytes load as a blank 8x8.
        static readonly byte[] s_Magic = Encoding.ASCII.GetBytes("RAWIMG1");
        /// <summary>
        /// Unlike Unity the result is no PNG: 15 header bytes plus 4 per pixel, so 31 bytes for
        /// 2x2.
        /// </summary>
        public byte[] EncodeToPNG()
        {
            var ms = new MemoryStream(); var bw = new BinaryWriter(ms);
            bw.Write(s_Magic); bw.Write(width); bw.Write(height);
            foreach (var c in m_Pixels) { bw.Write(c.r); bw.Write(c.g); bw.Write(c.b); bw.Write(c.a); }
            return ms.ToArray();
        }
        public bool LoadImage(byte[] data)
        {
            // Unity returns false for data it cannot decode; here non-empty unreadable data
            // returns true.
            if (data == null || data.Length < 15 || !data.Take(7).SequenceEqual(s_Magic)) { Resize(8, 8); return data != null && data.Length > 0; }
            var br = new BinaryReader(new MemoryStream(data, 7, data.Length - 7));
            Resize(br.ReadInt32(), br.ReadInt32());
            for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = new Color32(br.ReadByte(), br.ReadByte(), br.ReadByte(), br.ReadByte());
            return true;
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        internal RenderTexture() { }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0) { return new RenderTexture(width, height, depthBuffer); }
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public struct WebCamDevice { public string name { get; set; } }
    public class WebCamTexture : Texture
    {
        public static WebCamDevice[] devices { get { return new WebCamDevice[0]; } }
        public bool isPlaying { get; private set; }
        public WebCamTexture() { }
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight) { width = requestedWidth; height = requestedHeight; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public Color32[] GetPixels32() { return new Color32[width * height]; }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; } = new Texture2D(2, 2);
        public Rect rect { get; private set; } = new Rect(0, 0, 2, 2);
        internal Sprite() { }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, name = texture != null ? texture.name : "" }; }
    }

    /// <summary>
    /// Unity returns null for an unknown shader; this always returns a new one with the asked name.
    /// </summary>
    public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();
        public Shader shader { get; set; }
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source) { shader = source.shader; name = source.name; foreach (var kv in source.m_Props) m_Props[kv.Key] = kv.Value; }
        internal Material() { }
        public Color color { get { return m_Props.TryGetValue("_Color", out var c) ? (Color)c : Color.white; } set { m_Props["_Color"] = value; } }
        public void SetFloat(string name, float value) { m_Props[name] = value; }
        public void SetColor(string name, Color value) { m_Props[name] = value; }
        public void SetTextureOffset(string name, Vector2 value) { m_Props[name + "_Offset"] = value; }
        public void SetTextureScale(string name, Vector2 value) { m_Props[name + "_Scale"] = value; }
    }

    public struct CharacterInfo { public float width; }

    public sealed class Font : Object
    {
        public void RequestCharactersInTexture(string characters, int size = 0, FontStyle style = FontStyle.Normal) { }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size = 0, FontStyle style = FontStyle.Normal)
        {
            if (size <= 0) size = 14;
            // Unity returns false for a character not in the font texture; this always returns
            // true with an invented width: size 0 or less becomes 14, characters below 0x2E80 get
            // (size+1)/2 (7 at 14), others the full size.
            info = new CharacterInfo { width = ch < 0x2E80 ? (size + 1) / 2 : size };
            return true;
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        public TextAsset() : this(new byte[0]) { }
        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
        public byte[] bytes { get { return m_Bytes; } }
        public string text { get { return WWW.Utf8(m_Bytes); } }
    }

    public sealed class AudioClip : Object
    {
        float[] m_Data = new float[0];
        public int samples { get; private set; }
        public int channels { get; private set; } = 1;
        public int frequency { get; private set; } = 44100;
        public float length { get { return (float)samples / frequency; } }
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, m_Data = new float[lengthSamples * channels] };
        }
        public bool GetData(float[] data, int offsetSamples) { Array.Copy(m_Data, offsetSamples, data, 0, Math.Min(data.Length, m_Data.Length - offsetSamples)); return true; }
        public bool SetData(float[] data, int offsetSamples) { Array.Copy(data, 0, m_Data, offsetSamples, Math.Min(data.Length, m_Data.Length - offsetSamples)); return true; }
    }

    public static class Microphone
    {
        public static string[] devices { get { return new string[0]; } }
        /// <summary>
        /// Unity returns a clip recording from the device; this always returns null.
        /// </summary>
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency) { return null; }
        public static void End(string deviceName) { }
    }

    public class AudioListener : Behaviour { }
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float volume { get; set; } = 1f;
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        void OnEnable() { if (playOnAwake) Play(); }
    }

    public class Camera : Behaviour
    {
        /// <summary>Every scene has a main camera: the first camera tagged MainCamera, made on first use if none exists.</summary>
        public static Camera main
        {
            get
            {
                var c = Object.FindObjectsOfType<Camera>().FirstOrDefault(x => x.CompareTag("MainCamera"));
                // Unity returns null when no camera is tagged MainCamera; this creates a tagged
                // one instead.
                return c != null ? c : new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            }
        }
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public RenderTexture targetTexture { get; set; }
        public bool allowHDR { get; set; }
        public bool allowMSAA { get; set; }
        int W { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        int H { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
        float Height(float z) { return orthographic ? orthographicSize * 2 : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * 2; }
        public void Render() { }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = Height(v.z); if (Mathf.Abs(h) < 1e-6f) h = 1e-6f;
            return new Vector3((v.x / (h * W / H) + 0.5f) * W, (v.y / h + 0.5f) * H, v.z);
        }
    }

    public static class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public class Renderer : Component
    {
        Material m_Material = new Material(Shader.Find("Standard"));
        bool m_Own;
        public bool enabled { get; set; } = true;
        public Material material
        {
            get { if (!m_Own && m_Material != null) { m_Own = true; m_Material = new Material(m_Material); } return m_Material; }
            set { m_Own = true; m_Material = value; }
        }
    }
    public class SkinnedMeshRenderer : Renderer { }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }

    public sealed class AnimationClip : Object { public float length { get; set; } = 1f; }
    public class TrackedReference { public static implicit operator bool(TrackedReference r) { return !(r is null); } }
    public sealed class AnimationState : TrackedReference
    {
        internal float m_Start;
        public AnimationClip clip { get; internal set; }
        public string name { get; set; }
        public float speed { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
    }

    public sealed class Animation : Behaviour
    {
        readonly List<AnimationState> m_States = new List<AnimationState>();
        AnimationState m_Playing;
        public AnimationClip clip { get; set; }
        /// <summary>
        /// Speed is ignored: a length-1 clip started at time 2 plays until time 3 at any speed;
        /// Loop counts as playing forever.
        /// </summary>
        public bool isPlaying { get { return m_Playing != null && (m_Playing.wrapMode == WrapMode.Loop || Time.time - m_Playing.m_Start < (m_Playing.clip != null ? m_Playing.clip.length : 0)); } }
        public AnimationState this[string name] { get { return m_States.FirstOrDefault(s => s.name == name); } }
        public int GetClipCount() { return m_States.Count; }
        public AnimationClip GetClip(string name) { return this[name]?.clip; }
        public void AddClip(AnimationClip clip, string newName) { m_States.RemoveAll(s => s.name == newName); m_States.Add(new AnimationState { clip = clip, name = newName }); }
        public bool Play() { return clip != null ? Play(clip.name) : m_States.Count > 0 && Play(m_States[0].name); }
        public bool Play(string animation) { var s = this[animation]; if (s == null) return false; m_Playing = s; s.m_Start = Time.time; return true; }
        public bool Play(string animation, PlayMode mode) { return Play(animation); }
        /// <summary>
        /// Unity blends over fadeLength; every CrossFade here switches at once.
        /// </summary>
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation); }
        public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers); }
        public AnimationState PlayQueued(string animation, QueueMode queue) { return PlayQueued(animation, queue, PlayMode.StopSameLayer); }
        /// <summary>
        /// Unity starts a queued animation when the current one ends; here, with CompleteOthers
        /// during playback, nothing is ever started.
        /// </summary>
        public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode) { if (!isPlaying || queue == QueueMode.PlayNow) Play(animation); return this[animation]; }
        public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return PlayQueued(animation, queue); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue, PlayMode mode) { return PlayQueued(animation, queue, mode); }
    }

    public class Animator : Behaviour { }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { throw new NotSupportedException("no Android Java bridge on this platform"); }
        protected AndroidJavaObject() { }
        public void Call(string methodName, params object[] args) { throw new NotSupportedException(); }
        public T GetStatic<T>(string fieldName) { throw new NotSupportedException(); }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { throw new NotSupportedException("no Android Java bridge on this platform"); }
    }
}
