/*
 * Cannon projectile whose launch waits for an animation: SetParameters only stores the projectile,
 * and OnAnimationStateEnd later applies the base parameters and enables the collider and any
 * LinearRotatingBehaviour. SetParameters must come first, or the base receives null.
 * MarkAsDestroyed destroys the GameObject.
 */
using Assets.Scripts.System.Behaviours;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Services;
using Assets.Scripts.Unity.Services;
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    public class GilgameshCannonProjectileView : CannonView
    {
        private Projectile _projectile;

        public override void SetParameters(Projectile projectile)
        {
            _projectile = projectile;
        }

        public void OnAnimationStateEnd()
        {
            base.SetParameters(_projectile);

            gameObject.GetComponent<Collider2D>().enabled = true;

            var localRotation = gameObject.GetComponent<LinearRotatingBehaviour>();
            if (localRotation != null)
            {
                localRotation.enabled = true;
            }
        }

        public override void MarkAsDestroyed()
        {
            Destroy(gameObject);
        }
    }
}
