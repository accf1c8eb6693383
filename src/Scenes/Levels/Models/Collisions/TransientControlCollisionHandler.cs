/*
 * Removes spacecraft that leave a transient control area while following a transient path: one
 * with health left is reported to the wave controller as destroyed, with false as the second
 * argument, and its game object is destroyed. Craft without the enemy pathing module are ignored.
 */
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Behaviours.Pathing;
using Assets.Scripts.System.Collisions;
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Models.Collisions
{
    internal class TransientControlCollisionHandler : AllSubclassesFromSingleColliderCollisionHandler<TransientControlView, SpacecraftView>
    {
        [Inject]
        public InjectionProxy<WaveController> WaveControllerProxy { get; set; }

        private WaveController WaveController { get { return WaveControllerProxy.Proxy; } }

        protected override void HandleOnTriggerExit(TransientControlView trigger, SpacecraftView collider)
        {
            base.HandleOnTriggerExit(trigger, collider);

            var enemyPathingNavigationModule = collider.GetComponent<EnemyPathingNavigationModule>();

            if (enemyPathingNavigationModule == null || !enemyPathingNavigationModule.Path.IsTransient) return;

            // A craft at 0 health or below is neither reported nor destroyed here.
            if (collider.Spacecraft.Health > 0)
            {
                WaveController.SpacecraftDestroyed(collider.Spacecraft, false);
                Object.Destroy(collider.gameObject);
            }
        }
    }
}
