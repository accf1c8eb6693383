/*
 * When flipHorizontal is on, mirrors the camera image horizontally, in the editor too. Before
 * culling, both matrices are reset and the projection is scaled by -1 on x; the reset stops the
 * flip from compounding each frame. Culling is inverted during rendering because the mirror
 * reverses triangle winding, and it is restored after rendering.
 */
using UnityEngine;

namespace Assets.Scripts.System.Behaviours
{
    [RequireComponent(typeof(Camera))]
    [ExecuteInEditMode]
    public class MirrorFlipCamera : MonoBehaviour {
        Camera camera;
        public bool flipHorizontal;

        void Awake () {
            camera = GetComponent<Camera>();
        }

        void OnPreCull () {
            camera.ResetWorldToCameraMatrix();
            camera.ResetProjectionMatrix();
            Vector3 scale = new Vector3(flipHorizontal ? -1 : 1, 1, 1);
            camera.projectionMatrix = camera.projectionMatrix * Matrix4x4.Scale(scale);
        }

        void OnPreRender () {
            GL.invertCulling = flipHorizontal;
        }

        void OnPostRender () {
            GL.invertCulling = false;
        }
    }
}
