/*
 * Collision-aware view whose trigger callbacks are overridden with empty bodies, so trigger enter,
 * stay and exit are ignored.
 */
using Assets.Scripts.IOToolkit.Views;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views
{
    public class IgnoreCollisionView : CollisionAwareView
    {

        protected override void OnTriggerEnter2D(Collider2D otherCollider2D) {}
        protected override void OnTriggerStay2D(Collider2D otherCollider2D) {}
        protected override void OnTriggerExit2D(Collider2D otherCollider2D) {}

    }
}
