// Stand-in for the Unity engine's UnityEngine.SceneManagement: the active scene's name and the
// activeSceneChanged event that Application.LoadLevel raises.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        public static event Action<Scene, Scene> activeSceneChanged;

        public static Scene GetActiveScene()
        {
            return active;
        }

        internal static void SetActive(string name, Scene old)
        {
            active = new Scene { name = name };
            if (activeSceneChanged != null)
            {
                activeSceneChanged(old, active);
            }
        }

        internal static void Reset()
        {
            active = new Scene { name = "" };
            activeSceneChanged = null;
        }
    }
}
