// Stand-in for the Unity engine: instead of rendering, each frame finds which enabled renderers fall
// inside the main camera's view and sends OnBecameVisible / OnBecameInvisible on changes, as Unity does.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Headless
{
    /// <summary>
    /// Only the main camera counts, as an orthographic x-y rectangle with depth ignored; Unity
    /// sends these messages for any camera that renders the object, the editor's Scene view
    /// included.
    /// </summary>
    internal static class Visibility
    {
        private static HashSet<Renderer> visible = new HashSet<Renderer>();

        internal static void Update()
        {
            var renderers = Runtime.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Renderer>()).Where(r => r.enabled).ToList();
            var now = new HashSet<Renderer>();
            if (renderers.Count > 0)
            {
                var camera = Camera.main;
                if (camera != null)
                {
                    var center = camera.transform.position;
                    var view = new Bounds(new Vector3(center.x, center.y, 0f), new Vector3(camera.orthographicSize * 2f * camera.aspect, camera.orthographicSize * 2f, 0f));
                    foreach (var r in renderers)
                    {
                        var b = r.bounds;
                        b.center = new Vector3(b.center.x, b.center.y, 0f);
                        b.extents = new Vector3(b.extents.x, b.extents.y, 0f);
                        if (view.Intersects(b)) now.Add(r);
                    }
                }
            }
            var before = visible;
            visible = now;
            foreach (var r in now)
            {
                if (!before.Contains(r)) Send(r, "OnBecameVisible");
            }
            foreach (var r in before)
            {
                if (!now.Contains(r) && !r.destroyed) Send(r, "OnBecameInvisible");
            }
        }

        private static void Send(Renderer r, string message)
        {
            foreach (var c in r.gameObject.components.ToArray())
            {
                var mb = c as MonoBehaviour;
                if (mb != null && !mb.destroyed) Messages.Call(mb, message);
            }
        }

        internal static void Reset()
        {
            visible = new HashSet<Renderer>();
        }
    }
}
