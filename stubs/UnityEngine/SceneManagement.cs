// Stand-in for the Unity engine API: scenes (built by the host in sceneLoaded) and AsyncOperation.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    // A scene load that advances over frames; progress stops at 0.9 until activation is allowed.
    public class AsyncOperation : YieldInstruction
    {
        private readonly string m_sceneName;
        private readonly SceneManagement.LoadSceneMode m_mode;

        internal AsyncOperation(string sceneName, SceneManagement.LoadSceneMode mode)
        {
            m_sceneName = sceneName;
            m_mode = mode;
        }

        public bool allowSceneActivation { get; set; } = true;

        public float progress { get; private set; }

        public bool isDone { get; private set; }

        internal void Advance()
        {
            if (progress < 0.9f)
            {
                progress = Math.Min(0.9f, progress + 0.3f);
            }
            else if (allowSceneActivation)
            {
                SceneManagement.SceneManager.Load(m_sceneName, m_mode);
                progress = 1f;
                isDone = true;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    internal sealed class SceneData
    {
        internal readonly string name;

        internal SceneData(string name) { this.name = name; }
    }

    public struct Scene
    {
        internal readonly SceneData m_data;

        internal Scene(SceneData data) { m_data = data; }

        // The last part of the path the scene was loaded by: "Scenes/GamePlay" is "GamePlay".
        public string name => m_data.name;

        public GameObject[] GetRootGameObjects()
        {
            var roots = new List<GameObject>();
            foreach (GameObject gameObject in EngineHost.s_gameObjects)
            {
                if (!gameObject.m_destroyed && gameObject.transform.parent is null && gameObject.m_scene == m_data)
                {
                    roots.Add(gameObject);
                }
            }
            return roots.ToArray();
        }
    }

    public static class SceneManager
    {
        internal static SceneData s_dontDestroyOnLoad;
        private static readonly List<AsyncOperation> s_operations = new List<AsyncOperation>();
        private static SceneData s_active;
        private static SceneData s_loading;

        static SceneManager() => Reset();

        // Raised after a load; objects created in the handler belong to the loaded scene.
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        // New objects go to the scene being loaded while its handler runs, else to the active scene.
        internal static SceneData CreationScene => s_loading ?? s_active;

        public static Scene GetActiveScene() => new Scene(s_active);

        public static void LoadScene(string sceneName) => Load(sceneName, LoadSceneMode.Single);

        public static void LoadScene(string sceneName, LoadSceneMode mode) => Load(sceneName, mode);

        // Loads run one after another, each a frame step at a time.
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var operation = new AsyncOperation(sceneName, mode);
            s_operations.Add(operation);
            return operation;
        }

        internal static void AdvanceLoading()
        {
            if (s_operations.Count > 0)
            {
                AsyncOperation operation = s_operations[0];
                operation.Advance();
                if (operation.isDone)
                {
                    s_operations.Remove(operation);
                }
            }
        }

        // A Single load first destroys the roots of every scene but the DontDestroyOnLoad one.
        internal static void Load(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject gameObject in EngineHost.s_gameObjects.ToArray())
                {
                    if (gameObject.transform.parent is null && gameObject.m_scene != s_dontDestroyOnLoad)
                    {
                        EngineHost.DestroyNow(gameObject);
                    }
                }
            }
            var scene = new SceneData(sceneName.Substring(sceneName.LastIndexOf('/') + 1));
            if (mode == LoadSceneMode.Single)
            {
                s_active = scene;
            }
            SceneData previous = s_loading;
            s_loading = scene;
            try
            {
                sceneLoaded?.Invoke(new Scene(scene), mode);
            }
            finally
            {
                s_loading = previous;
            }
        }

        internal static void Reset()
        {
            s_dontDestroyOnLoad = new SceneData("DontDestroyOnLoad");
            s_active = new SceneData("Main");
            s_operations.Clear();
            s_loading = null;
            sceneLoaded = null;
        }
    }
}
