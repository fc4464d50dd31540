// Stand-in for UnityEngine.SceneManagement: scenes are blank; loading one destroys every root object not kept by DontDestroyOnLoad.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal string m_Name; internal int m_Index;
        public string name { get { return m_Name; } }
    }

    public static class SceneManager
    {
        static Scene s_Active = new Scene { m_Name = "Main" };
        static string s_Pending;
        public static Scene GetActiveScene() { return s_Active; }
        /// <summary>The load happens at the start of the next frame (PlayerLoopDriver.Tick).</summary>
        public static void LoadScene(string sceneName) { s_Pending = sceneName; }
        internal static void ProcessPending()
        {
            if (s_Pending == null) return;
            string n = System.IO.Path.GetFileNameWithoutExtension(s_Pending); s_Pending = null;
            foreach (var go in GameObject.s_All.Where(g => g.transform.m_Parent == null && !g.m_DontDestroy).ToArray()) Object.DestroyNow(go);
            s_Active = new Scene { m_Name = n, m_Index = s_Active.m_Index + 1 };
            PlayerLoopDriver.Broadcast("OnLevelWasLoaded", s_Active.m_Index, true);
        }
        static SceneManager() { PlayerLoopDriver.s_OnReset += () => { s_Active = new Scene { m_Name = "Main" }; s_Pending = null; }; }
    }
}
