/*
 * Reacts when a shield touches a spacecraft, by trigger or by physical contact, and reports both
 * as CollisionEnter: the shield starts animating with the other object, and only a shield that
 * deals damage passes the contact on to the injected dispatcher.
 */
using Assets.Scripts.Scenes.Components.Elements;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Collisions;

namespace Assets.Scripts.Scenes.Levels.Models.Collisions
{
    public class ShieldWithSpacecraftCollisionHandler : AllSubclassesFromSingleColliderCollisionHandler<ShieldView, SpacecraftView>
    {
        [Inject]
        public CollisionHandlerDispatcher CollisionHandlerDispatcher { get; set; }

        protected override void HandleOnTriggerEnter(ShieldView mine, SpacecraftView collider)
        {
            base.HandleOnTriggerEnter(mine, collider);
            HandleCollision(mine, collider, CollisionType.CollisionEnter);
        }

        protected override void HandleOnCollisionEnter(ShieldView trigger, SpacecraftView collider)
        {
            base.HandleOnCollisionEnter(trigger, collider);
            HandleCollision(trigger, collider, CollisionType.CollisionEnter);
        }


        private void HandleCollision(ShieldView mine, SpacecraftView collider, CollisionType type)
        {
            mine.StartAnimating(collider.gameObject);
            if (!mine.DealsDamage) return;
            // The pair handed on is the spacecraft carrying the shield, found by searching up from
            // it, and the other craft, so the dispatcher sees a spacecraft-with-spacecraft pair.
            CollisionHandlerDispatcher.Handle(mine.GetComponentInParent<SpacecraftView>(), collider, type);
        }
    }
}
