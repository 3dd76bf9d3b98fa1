// The engine stand-in: Unity's SceneManager. Loading a scene records its build index, which
// GetActiveScene then returns, and tells sceneLoaded; no scene content is loaded.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static int activeIndex;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return new Scene { buildIndex = activeIndex }; }

        internal static void Reset()
        {
            activeIndex = 0;
            sceneLoaded = null;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            activeIndex = sceneBuildIndex;
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}
