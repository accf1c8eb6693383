/*
 * Passes each trigger entry to the mirror's AI controller, flagged as inner or outer, and snaps
 * itself onto the mirror every physics step so detection follows it.
 */
namespace Assets.Scripts.Scenes.Levels.Views.Bosses.Mirror
{
    using Assets.Scripts.IOToolkit.Views;

    using UnityEngine;

    public class MirrorOuterColliderDetector : ViewBase
    {
        public bool IsInner;
        public MirrorView Mirror;

        private void OnTriggerEnter2D(Collider2D other)
        {
            if (Mirror.AiController) Mirror.AiController.ProjectileDetected(IsInner, other);
        }

        private void FixedUpdate()
        {
            transform.position = Mirror.transform.position;
        }
    }
}
