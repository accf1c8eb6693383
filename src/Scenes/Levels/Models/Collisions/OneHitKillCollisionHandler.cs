/*
 * Kills a Player-tagged spacecraft that touches a one-hit-kill object by dispatching damage equal
 * to its full current health.
 */
using Assets.Scripts.Scenes.Levels.Models.Signals;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Collisions;
using strange.extensions.injector.api;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.Scenes.Levels.Models.Collisions
{
    public class OneHitKillCollisionHandler : AllSubclassesFromSingleColliderCollisionHandler<SpacecraftView, OneHitKillView>
    {
        [Inject]
        public SpacecraftTookDamageSignal SpacecraftTookDamageSignal { get; set; }

        protected override void HandleOnTriggerEnter(SpacecraftView mine, OneHitKillView collider)
        {
            if (mine.tag != "Player")
                return;

            // Skips a craft already at 0 health, so no second, zero-damage event is sent.
            if (mine.Spacecraft.Health == 0)
                return;

            // Source stays null when the object has no owning spacecraft view.
            SpacecraftTookDamageSignal.Dispatch(new DamageInfo
            {
                Damage = mine.Spacecraft.Health,
                Target = mine.Spacecraft,
                Source = collider.SpacecraftView != null ? collider.SpacecraftView.Spacecraft : null
            });
        }
    }
}
