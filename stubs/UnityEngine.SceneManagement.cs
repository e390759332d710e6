// Stand-in for the Unity engine's UnityEngine.SceneManagement namespace: not the engine. Loading a scene
// destroys what DontDestroyOnLoad does not keep and raises the host event sceneLoaded, where the engine's
// part builds that scene's objects.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        private static int active;

        // Host: raised once the scene is active, for the engine's part to build its objects.
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = active };
        }

        // At the end of the frame, or at once when called outside a frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            if (Engine.inFrame)
            {
                Engine.pendingScene = sceneBuildIndex;
            }
            else
            {
                Load(sceneBuildIndex);
            }
        }

        internal static void Load(int index)
        {
            Engine.DestroyScene();
            active = index;
            sceneLoaded?.Invoke(GetActiveScene());
        }

        internal static void Reset()
        {
            active = 0;
            sceneLoaded = null;
        }
    }
}
