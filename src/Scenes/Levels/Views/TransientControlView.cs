/*
 * Collision-aware view whose box collider is stretched at start to AreaFactor times the world size
 * on each axis. Trigger-stay events do nothing.
 */
using Assets.Scripts.IOToolkit.Views;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views
{
    public class TransientControlView : CollisionAwareView
    {
        private const float AreaFactor = 2.3f;

        protected override void Start()
        {
            base.Start();

            var bBound = GetComponent<BoxCollider2D>();
            // Example: a world size of 10 by 6 gives a collider of 23 by 13.8.
            bBound.size = new Vector2(ScreenHelpers.WorldSize.x * AreaFactor, ScreenHelpers.WorldSize.y * AreaFactor);
        }

        protected override void OnTriggerStay2D(Collider2D otherCollider2D)
        {
        }
    }
}
