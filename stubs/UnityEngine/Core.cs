// Stand-in for Unity's runtime services: Time, Debug, Application, Screen, Input, PlayerPrefs, SystemInfo, settings and attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Keeps time, logging, application, screen, input and saved-preference state in static members
    /// of this process. Time, Application, Input and PlayerPrefs each register a reset with
    /// PlayerLoopDriver.s_OnReset. Time moves only when Advance is called, unlike Unity, whose
    /// engine advances it each frame.
    /// </summary>
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        internal static void Advance(float dt)
        {
            frameCount++;
            deltaTime = dt * timeScale; time += deltaTime;
        }
        static Time() { PlayerLoopDriver.s_OnReset += () => { time = deltaTime = 0; frameCount = 0; timeScale = 1f; }; }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        [ThreadStatic] static bool s_InCallback;
        internal static void Write(LogType type, string msg, string stack)
        {
            Console.Out.WriteLine((type == LogType.Log ? "" : "[" + type + "] ") + msg + (type == LogType.Exception ? "\n" + stack : ""));
            if (s_InCallback || !PlayerLoopDriver.OnMainThread) return;
            s_InCallback = true;
            try { Application.RaiseLog(msg, stack, type); } finally { s_InCallback = false; }
        }
        public static void Log(object message) { Write(LogType.Log, message?.ToString() ?? "Null", ""); }
        public static void LogWarning(object message) { Write(LogType.Warning, message?.ToString() ?? "Null", ""); }
        public static void LogError(object message) { Write(LogType.Error, message?.ToString() ?? "Null", ""); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? ""); }
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed", ""); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message?.ToString(), ""); }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    [Flags] public enum UserAuthorization { WebCam = 1, Microphone = 2 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void RaiseLog(string msg, string stack, LogType type) { logMessageReceived?.Invoke(msg, stack, type); }

        public static string dataPath { get; set; } = Directory.GetCurrentDirectory();
        public static string streamingAssetsPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets");
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "unity-persistent");
        public static string temporaryCachePath { get; set; } = Path.Combine(Path.GetTempPath(), "unity-cache");
        /// <summary>
        /// Settable here with a fixed default, where Unity reports the platform the player runs on.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
        public static bool isEditor { get { return false; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static string version { get; set; } = "1.0";
        public static bool isQuitRequested { get; private set; }
        /// <summary>
        /// Only sets isQuitRequested, where Unity's Quit closes the player.
        /// </summary>
        public static void Quit() { isQuitRequested = true; }
        /// <summary>
        /// Does nothing, where Unity opens the URL in the system browser.
        /// </summary>
        public static void OpenURL(string url) { }
        /// <summary>
        /// Completes at once without asking, and HasUserAuthorization always gives true, where
        /// Unity prompts the user and reports their answer.
        /// </summary>
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) { return AsyncOperation.Done(); }
        public static bool HasUserAuthorization(UserAuthorization mode) { return true; }
        static Application() { PlayerLoopDriver.s_OnReset += () => { isQuitRequested = false; logMessageReceived = null; }; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool m_Done;
        public bool isDone { get { return m_Done; } }
        internal static AsyncOperation Done() { return new AsyncOperation { m_Done = true }; }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed, settable size here, where Unity reports the real screen resolution.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; }
    }

    public enum SleepTimeout { NeverSleep = -1, SystemSetting = -2 }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// A fixed, settable value here, where Unity derives it from the device.
        /// </summary>
        public static string deviceUniqueIdentifier { get; set; } = "0123456789abcdef0123456789abcdef";
    }

    public static class Caching
    {
        /// <summary>
        /// Removes nothing and always reports success, unlike Unity, which deletes cached
        /// AssetBundles.
        /// </summary>
        public static bool CleanCache() { return true; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
        KeypadEnter = 271, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt, Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2
    }


    public static class Input
    {
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>(), s_Up = new HashSet<KeyCode>();

        /// <summary>The key is down (GetKeyDown true) during the next frame and up (GetKeyUp) in the frame after.</summary>
        public static void SimulateKey(KeyCode key) { s_Down.Add(key); }
        internal static void EndFrame() { s_Up.Clear(); s_Up.UnionWith(s_Down); s_Down.Clear(); }

        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
        public static float GetAxis(string axisName) { return 0f; } // no axis devices here
        static Input() { PlayerLoopDriver.s_OnReset += () => { s_Down.Clear(); s_Up.Clear(); }; }
    }

    /// <summary>PlayerPrefs kept in memory and saved as JSON to persistentDataPath/PlayerPrefs.json.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> s_Data;
        static Dictionary<string, JsonElement> Data
        {
            get
            {
                if (s_Data != null) return s_Data;
                try { s_Data = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)); } catch { }
                return s_Data = s_Data ?? new Dictionary<string, JsonElement>();
            }
        }
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
        static void Set(string key, object v) { Data[key] = JsonSerializer.SerializeToElement(v); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static int GetInt(string key, int defaultValue = 0) { return Data.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out var v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Data.TryGetValue(key, out var e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue; }
        public static bool HasKey(string key) { return Data.ContainsKey(key); }
        public static void DeleteKey(string key) { Data.Remove(key); }
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
        }
        static PlayerPrefs() { PlayerLoopDriver.s_OnReset += () => s_Data = null; }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public abstract class PropertyAttribute : Attribute { public int order { get; set; } }
    public sealed class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
}
