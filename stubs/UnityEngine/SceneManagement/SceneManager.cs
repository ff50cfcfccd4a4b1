// Stand-in for UnityEngine.SceneManagement (the engine is not available here): scenes come from the registry
// that the start fills (Engine.RegisterScene); loading one replaces the objects that DontDestroyOnLoad doesn't
// keep, at the end of the current frame.
using System;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Only Single is defined in this stub; Unity's LoadSceneMode also has Additive, which loads a
    /// scene beside the ones already open.
    /// </summary>
    public enum LoadSceneMode
    {
        Single = 0
    }

    /// <summary>
    /// Only name and buildIndex are kept here; Unity's Scene also exposes path, handle, isLoaded
    /// and access to its root objects.
    /// </summary>
    public struct Scene
    {
        readonly string _name;
        readonly int _buildIndex;

        internal Scene(Engine.SceneEntry entry)
        {
            _name = entry == null ? string.Empty : entry.Name;
            _buildIndex = entry == null ? -1 : entry.BuildIndex;
        }

        public string name { get { return _name ?? string.Empty; } }
        public int buildIndex { get { return _name == null ? -1 : _buildIndex; } }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        internal static void ClearHandlers()
        {
            sceneLoaded = null;
        }

        internal static void RaiseSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            UnityAction<Scene, LoadSceneMode> handlers = sceneLoaded;
            if (handlers == null) return;
            foreach (Delegate d in handlers.GetInvocationList())
            {
                try
                {
                    ((UnityAction<Scene, LoadSceneMode>)d)(scene, mode);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }

        public static Scene GetActiveScene()
        {
            return Engine.ActiveScene == null ? default(Scene) : new Scene(Engine.ActiveScene);
        }

        public static void LoadScene(string sceneName)
        {
            Load(Engine.FindScene(sceneName), sceneName);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Load(Engine.FindScene(sceneBuildIndex), "#" + sceneBuildIndex);
        }

        static void Load(Engine.SceneEntry entry, string asked)
        {
            if (entry == null)
            {
                Debug.LogError("Scene '" + asked + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            Engine.LoadScene(entry);
        }
    }
}
