// Stand-in for the Unity engine (UnityEngine.SceneManagement.SceneManager): a plain headless replacement, not the engine.
// Scenes are not engine data here: each name maps to a build callback that the host registers
// (UnityEngine.Headless.Player.RegisterScene) and that creates the scene's root objects.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Headless;

namespace UnityEngine.SceneManagement
{
    public class SceneManager
    {
        internal static readonly Dictionary<string, Action> table = new Dictionary<string, Action>();
        private static readonly Dictionary<int, string> loaded = new Dictionary<int, string>();
        private static readonly List<Request> pending = new List<Request>();
        private static int nextHandle = 1;
        private static int activeHandle;

        private sealed class Request
        {
            public string Name;
            public LoadSceneMode Mode;
            public bool Unload;
            public AsyncOperation Operation;
        }

        internal static int ActiveHandle
        {
            get { return activeHandle; }
        }

        internal static string NameOf(int handle)
        {
            string name;
            return loaded.TryGetValue(handle, out name) ? name : null;
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        // As in Unity, the load happens at the end of the current frame.
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Queue(sceneName, mode, false);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(sceneName, LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            return Queue(sceneName, mode, false);
        }

        [Obsolete("Use SceneManager.UnloadSceneAsync.")]
        public static bool UnloadScene(string sceneName)
        {
            return Unload(sceneName);
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            // Only a scene that is not loaded gives null here; Unity also refuses to unload the
            // last loaded scene, which this stub allows.
            if (!loaded.ContainsValue(sceneName)) return null;
            return Queue(sceneName, LoadSceneMode.Additive, true);
        }

        private static AsyncOperation Queue(string sceneName, LoadSceneMode mode, bool unload)
        {
            if (!unload && !table.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            var op = new AsyncOperation();
            pending.Add(new Request { Name = sceneName, Mode = mode, Unload = unload, Operation = op });
            return op;
        }

        // Runs the queued loads and unloads, in order.
        internal static void ProcessPending()
        {
            foreach (var request in pending.ToArray())
            {
                pending.Remove(request);
                if (request.Unload) Unload(request.Name);
                else Load(request.Name, request.Mode);
                request.Operation.Complete();
            }
        }

        internal static void Load(string sceneName, LoadSceneMode mode)
        {
            Action build;
            if (!table.TryGetValue(sceneName, out build))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            if (mode == LoadSceneMode.Single)
            {
                foreach (var handle in loaded.Keys.ToArray()) UnloadHandle(handle);
                foreach (var go in Runtime.objects.Where(o => o.sceneHandle == 0 && o.transform.parent == null && !o.keepOnLoad).ToArray()) Runtime.DestroyNow(go);
            }
            var scene = nextHandle++;
            loaded[scene] = sceneName;
            if (mode == LoadSceneMode.Single || activeHandle == 0) activeHandle = scene;
            var previous = Runtime.sceneForNewObjects;
            Runtime.sceneForNewObjects = scene;
            Runtime.Suspend();
            try
            {
                build();
                Placeholders.Fill(Runtime.objects.Where(o => o.sceneHandle == scene && o.transform.parent == null).ToList());
            }
            finally
            {
                Runtime.sceneForNewObjects = previous;
                Runtime.Resume();
            }
            Player.RaiseSceneLoaded(sceneName);
        }

        private static bool Unload(string sceneName)
        {
            var handle = loaded.Where(p => p.Value == sceneName).Select(p => p.Key).FirstOrDefault();
            if (handle == 0) return false;
            UnloadHandle(handle);
            return true;
        }

        private static void UnloadHandle(int handle)
        {
            foreach (var go in Runtime.objects.Where(o => o.sceneHandle == handle && o.transform.parent == null).ToArray())
            {
                if (go.keepOnLoad) go.sceneHandle = -1;
                else Runtime.DestroyNow(go);
            }
            var name = loaded[handle];
            loaded.Remove(handle);
            if (activeHandle == handle) activeHandle = loaded.Count > 0 ? loaded.Keys.First() : 0;
            Player.RaiseSceneUnloaded(name);
        }

        internal static void Reset()
        {
            loaded.Clear();
            pending.Clear();
            activeHandle = 0;
        }
    }
}
