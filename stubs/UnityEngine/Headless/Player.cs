// Stand-in for the Unity engine: the player loop that a host drives (there is no Unity player here).
using System;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine.Headless
{
    /// <summary>
    /// The host-facing side of the engine stand-in: the part the Unity player plays.
    /// A host (or a test) registers its scenes, loads one, sets the input and steps frames:
    /// <code>
    /// Player.Reset();
    /// Player.RegisterScene("Menu", () => new GameObject("Context").AddComponent&lt;MenuContext&gt;());
    /// Player.SceneLoaded += name => Console.WriteLine("scene loaded: " + name);
    /// Player.LoadScene("Menu");
    /// Player.SetKey(KeyCode.Return, true);
    /// Player.RunFrames(60);            // stops early once Application.Quit was called
    /// </code>
    /// A scene's build callback creates its root objects (new GameObject, AddComponent, field sets);
    /// after it ran, every serialized engine-object field left null gets a blank placeholder and
    /// every serialized array, list or string left null an empty one, then Awake/OnEnable run.
    /// Objects a scene's scripts create later belong to the active scene; a single-mode load
    /// destroys them (not DontDestroyOnLoad ones). Keys held with SetKey count from the next Step.
    /// Each Step is one frame: input edges, pending Starts, fixed steps (FixedUpdate, physics,
    /// triggers, WaitForFixedUpdate), Update, invokes, coroutines, LateUpdate, visibility
    /// (OnBecameVisible/Invisible), end-of-frame coroutines, due destroys, queued scene loads.
    /// </summary>
    public static class Player
    {
        private static string streamingAssetsPath;
        private static string resourcesPath;
        private static bool quitAnnounced;

        /// <summary>Seconds of game time that one Step advances (before Time.timeScale). Default 1/60.</summary>
        public static float FrameTime { get; set; } = 1f / 60f;

        /// <summary>Frames stepped since the last Reset.</summary>
        public static int FrameCount
        {
            get { return Time.frameCount; }
        }

        /// <summary>Set by Application.Quit; RunFrames stops when it is set.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Raised with the scene name after a scene was built and awoken.</summary>
        public static event Action<string> SceneLoaded;

        /// <summary>Raised with the scene name after a scene's objects were destroyed.</summary>
        public static event Action<string> SceneUnloaded;

        /// <summary>Application.streamingAssetsPath; default the repository's StreamingAssets/.</summary>
        public static string StreamingAssetsPath
        {
            get { return streamingAssetsPath ?? (streamingAssetsPath = RepositoryFolder("StreamingAssets")); }
            set { streamingAssetsPath = value; }
        }

        /// <summary>The folder Resources.Load reads; default the repository's Resources/.</summary>
        public static string ResourcesPath
        {
            get { return resourcesPath ?? (resourcesPath = RepositoryFolder("Resources")); }
            set { resourcesPath = value; }
        }

        /// <summary>Names a scene for SceneManager.LoadScene: build creates its root objects.</summary>
        public static void RegisterScene(string name, Action build)
        {
            SceneManager.table[name] = build;
        }

        /// <summary>
        /// A prefab, as a bundle or a scene's field holds it: an asset GameObject holding the
        /// components, which takes no part in frames until instantiated. A type given n times gives n
        /// components; required components count towards it.
        /// </summary>
        public static GameObject Prefab(string name, params Type[] components)
        {
            Runtime.creatingAsset++;
            try
            {
                var go = new GameObject(name);
                for (var i = 0; i < components.Length; i++)
                {
                    var type = components[i];
                    if (go.components.Count(c => type.IsInstanceOfType(c)) <= components.Take(i).Count(t => t == type)) go.AddComponent(type);
                }
                Placeholders.Fill(new System.Collections.Generic.List<GameObject> { go });
                return go;
            }
            finally
            {
                Runtime.creatingAsset--;
            }
        }

        /// <summary>Loads a registered scene now (single mode), as the player loads the first scene.</summary>
        public static void LoadScene(string name)
        {
            SceneManager.Load(name, LoadSceneMode.Single);
        }

        /// <summary>Destroys every object and resets time (and FrameTime), input, physics, scenes and the scene table, for tests.</summary>
        public static void Reset()
        {
            Runtime.Reset();
            SceneManager.Reset();
            SceneManager.table.Clear();
            Input.Reset();
            Time.Reset();
            Physics2D.Reset();
            Visibility.Reset();
            Random.InitState(0);
            Camera.Reset();
            Application.ResetLog();
            FrameTime = 1f / 60f;
            QuitRequested = false;
            quitAnnounced = false;
            SceneLoaded = null;
            SceneUnloaded = null;
        }

        public static void SetKey(KeyCode key, bool down)
        {
            Input.SetKey(key, down);
        }

        public static void SetButton(string name, bool down)
        {
            Input.SetButton(name, down);
        }

        public static void SetAxis(string name, float value)
        {
            Input.SetAxis(name, value);
        }

        /// <summary>Plugs a game pad in (or pulls it out); Input.GetJoystickNames lists it by name.</summary>
        public static void SetJoystick(string name, bool connected)
        {
            Input.SetJoystick(name, connected);
        }

        /// <summary>Tells the game that the window gained or lost focus (OnApplicationFocus, OnApplicationPause).</summary>
        public static void SetFocus(bool focused)
        {
            Runtime.BroadcastAll("OnApplicationFocus", focused);
            Runtime.BroadcastAll("OnApplicationPause", !focused);
        }

        /// <summary>Runs one frame.</summary>
        public static void Step()
        {
            Time.frameCount++;
            Time.frameUnscaledDeltaTime = FrameTime;
            Time.frameUnscaledTime += FrameTime;
            Time.frameDeltaTime = FrameTime * Time.timeScale;
            Time.frameTime += Time.frameDeltaTime;
            Input.BeginFrame();
            Runtime.RunStarts();
            while (Time.timeScale > 0f && Time.fixedTimeValue + Time.fixedDeltaTime <= Time.frameTime + 1E-05f)
            {
                Time.fixedTimeValue += Time.fixedDeltaTime;
                Time.inFixedStep = true;
                try
                {
                    Runtime.Broadcast("FixedUpdate");
                    Physics2D.Simulate(Time.fixedDeltaTime);
                    Runtime.RunCoroutines(Runtime.Phase.FixedUpdate);
                }
                finally
                {
                    Time.inFixedStep = false;
                }
            }
            Runtime.RunStarts();
            Runtime.Broadcast("Update");
            Runtime.RunInvokes();
            Runtime.RunCoroutines(Runtime.Phase.Update);
            Runtime.Broadcast("LateUpdate");
            Visibility.Update();
            Runtime.RunCoroutines(Runtime.Phase.EndOfFrame);
            Runtime.DestroyDue(false);
            SceneManager.ProcessPending();
            if (QuitRequested && !quitAnnounced)
            {
                quitAnnounced = true;
                Runtime.BroadcastAll("OnApplicationQuit", null);
            }
        }

        /// <summary>Runs n frames, or fewer if the game quits.</summary>
        public static void RunFrames(int n)
        {
            for (var i = 0; i < n && !QuitRequested; i++) Step();
        }

        internal static void RaiseSceneLoaded(string name)
        {
            var handler = SceneLoaded;
            if (handler != null) handler(name);
        }

        internal static void RaiseSceneUnloaded(string name)
        {
            var handler = SceneUnloaded;
            if (handler != null) handler(name);
        }

        private static string RepositoryFolder(string name)
        {
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    if (File.Exists(Path.Combine(dir.FullName, "Game.sln"))) return Path.Combine(dir.FullName, name);
                }
            }
            return Path.Combine(Directory.GetCurrentDirectory(), name);
        }
    }
}
