/*
 * Forwards any spacecraft, whatever its tag, entering or leaving a catchable collider to that
 * collider's TriggerEnter or TriggerExit.
 */
using Assets.Scripts.Scenes.Endless;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Collisions;

namespace Assets.Scripts.Scenes.Levels.Models.Collisions
{
    public class CatchableCollisionHandler : AllSubclassesFromSingleColliderCollisionHandler<SpacecraftView, CatchableColliderView>
    {
        protected override void HandleOnTriggerEnter(SpacecraftView mine, CatchableColliderView collider)
        {
            collider.TriggerEnter();
        }

        protected override void HandleOnTriggerExit(SpacecraftView trigger, CatchableColliderView collider)
        {
            collider.TriggerExit();

        }
    }
}
