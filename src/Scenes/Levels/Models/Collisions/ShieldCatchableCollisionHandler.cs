/*
 * Lets a Player-tagged shield fire catchable colliders on entry and exit, as a spacecraft does in
 * CatchableCollisionHandler; shields with other tags are ignored on both events.
 */
using Assets.Scripts.Scenes.Components.Elements;
using Assets.Scripts.Scenes.Endless;
using Assets.Scripts.System.Collisions;

namespace Assets.Scripts.Scenes.Levels.Models.Collisions
{
    public class ShieldCatchableCollisionHandler : AllSubclassesFromSingleColliderCollisionHandler<ShieldView, CatchableColliderView>
    {
        protected override void HandleOnTriggerEnter(ShieldView mine, CatchableColliderView collider)
        {
            if(mine.tag == "Player")
                collider.TriggerEnter();
        }

        protected override void HandleOnTriggerExit(ShieldView trigger, CatchableColliderView collider)
        {
            if (trigger.tag == "Player")
                collider.TriggerExit();
        }
    }
}
