/*
 * When a Player-tagged spacecraft enters debris, dispatches a fixed 50 damage against the model
 * that SpacecraftMapper returns for that view.
 */
using Assets.Scripts.Scenes.Levels.Models.Signals;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Collisions;
using strange.extensions.injector.api;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.Scenes.Levels.Models.Collisions
{
    public class DebrisCollisionHandler : AllSubclassesFromSingleColliderCollisionHandler<SpacecraftView, DebrisView>
    {
        [Inject]
        public SpacecraftTookDamageSignal SpacecraftTookDamageSignal { get; set; }

        [Inject]
        public SpacecraftMapper SpacecraftMapper { get; set; }

        protected override void HandleOnTriggerEnter(SpacecraftView mine, DebrisView collider)
        {
            // The tag comparison is exact, so spacecraft with any other tag pass through debris
            // with no damage event.
            if(mine.tag == "Player")
                SpacecraftTookDamageSignal.Dispatch(new DamageInfo
                {
                    Target = SpacecraftMapper[mine],
                    Damage = 50,
                    FrameworkSource = "DebrisCollisionHandler"
                });
        }
    }
}
