/*
 * Projectile view that caches its required Rigidbody2D in Awake for subclasses to use.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    [RequireComponent(typeof(Rigidbody2D))]
    public class SpawnerGrenadeView : ProjectileView
    {
        protected Rigidbody2D Rigidbody2D;

        protected override void Awake()
        {
            base.Awake();
            // Runs after base.Awake so the base projectile setup happens first.
            Rigidbody2D = GetComponent<Rigidbody2D>();
        }
    }
}
