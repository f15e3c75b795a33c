// Plain stand-in for the Unity engine, which can't be had here: scene loading.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    /// <summary>
    /// A load takes effect at the end of the frame: the objects that DontDestroyOnLoad does not keep
    /// are destroyed, the active scene changes, then sceneLoaded lets the host build the new scene.
    /// </summary>
    public static class SceneManager
    {
        static Scene active;
        static string pending;
        static AsyncOperation pendingOperation;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
            pendingOperation = null;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            return pendingOperation = new AsyncOperation();
        }

        internal static void LoadPending()
        {
            if (pending == null) return;
            active = new Scene { name = pending };
            AsyncOperation operation = pendingOperation;
            pending = null;
            Engine.UnloadScene();
            if (operation != null) operation.isDone = true;
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            active = new Scene { name = "" };
            pending = null;
            sceneLoaded = null;
        }
    }
}
