// Stand-in for the Unity engine (UnityEngine.Camera): a plain orthographic camera, headless.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        private static Camera created;

        public float orthographicSize { get; set; } = 5f;
        public Matrix4x4 projectionMatrix { get; set; } = Matrix4x4.identity;

        public float aspect
        {
            get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; }
        }

        // The enabled camera tagged MainCamera; a scene always holds one, so one is made if none is there.
        // Only the player's thread makes it: the game's pool-thread work must not add to the world.
        public static Camera main
        {
            get
            {
                foreach (var go in Headless.Runtime.objects)
                {
                    if (go.CompareTag("MainCamera") && go.activeInHierarchy)
                    {
                        var camera = go.GetComponent<Camera>();
                        if (camera != null && camera.enabled) return camera;
                    }
                }
                if (created || System.Threading.Thread.CurrentThread.ManagedThreadId != Headless.Runtime.playerThread) return null;
                var made = new GameObject("Main Camera");
                made.tag = "MainCamera";
                made.transform.position = new Vector3(0f, 0f, -10f);
                created = made.AddComponent<Camera>();
                return created;
            }
        }

        public void ResetProjectionMatrix()
        {
            projectionMatrix = Matrix4x4.identity;
        }

        public void ResetWorldToCameraMatrix()
        {
        }

        internal static void Reset()
        {
            created = null;
        }
    }
}
