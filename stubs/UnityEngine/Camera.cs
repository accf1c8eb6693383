// Stand-in for the Unity engine (UnityEngine.Camera): a plain orthographic camera, headless.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        private static Camera created;

        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public Matrix4x4 projectionMatrix { get; set; } = Matrix4x4.identity;

        public float aspect
        {
            get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; }
        }

        // The enabled camera tagged MainCamera; a scene always holds one, so one is made if none is there.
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
                if (created) return null;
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

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            var height = orthographicSize * 2f;
            var width = height * aspect;
            var local = new Vector3((position.x - 0.5f) * width, (position.y - 0.5f) * height, position.z);
            return transform.TransformPoint(local);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var height = orthographicSize * 2f;
            var width = height * aspect;
            var local = transform.InverseTransformPoint(position);
            return new Vector3(local.x / width + 0.5f, local.y / height + 0.5f, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var v = WorldToViewportPoint(position);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }

        internal static void Reset()
        {
            created = null;
        }
    }
}
