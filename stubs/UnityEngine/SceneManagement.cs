// Stand-in for UnityEngine.SceneManagement (Unity engine): one scene made by the Player; loading a scene raises sceneLoaded.
using System;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool isLoaded => true;
        public bool IsValid() => name != null;
        public int rootCount => System.Linq.Enumerable.Count(EngineLoop.Roots);
        public GameObject[] GetRootGameObjects() => System.Linq.Enumerable.ToArray(EngineLoop.Roots);
    }

    public static class SceneManager
    {
        static Scene active = new Scene { name = "Main", buildIndex = 0 };
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;
        public static int sceneCount => 1;
        public static Scene GetActiveScene() => active;
        public static bool SetActiveScene(Scene scene) => true;
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => LoadScene("Scene" + sceneBuildIndex, mode, sceneBuildIndex);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadScene(sceneName, mode, 0);
        /// <summary>Scenes are not written: the scene's objects stay as the Player made them; only the events are raised.</summary>
        static void LoadScene(string sceneName, LoadSceneMode mode, int index)
        {
            var old = active;
            active = new Scene { name = sceneName, buildIndex = index };
            if (mode == LoadSceneMode.Single) sceneUnloaded?.Invoke(old);
            sceneLoaded?.Invoke(active, mode);
            activeSceneChanged?.Invoke(old, active);
        }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            LoadScene(sceneName, mode);
            var op = new AsyncOperation(); op.SetDone(); return op;
        }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            LoadScene(sceneBuildIndex, mode);
            var op = new AsyncOperation(); op.SetDone(); return op;
        }
        public static AsyncOperation UnloadSceneAsync(string sceneName) { var op = new AsyncOperation(); op.SetDone(); return op; }
    }
}
