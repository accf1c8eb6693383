/*
 * Circle-collider explosive: Awake picks the small explosion sound over the base's medium default,
 * and the first Explode call runs the shared explosion then sets the collider radius to
 * ExplosionBaseRadius.
 */
namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    public class CircleExplosionProjectileView : ExplosiveProjectileView<UnityEngine.CircleCollider2D>
    {
        protected float ExplosionRadius;
        public float ExplosionBaseRadius = 0.5f;

        protected override void Awake()
        {
            base.Awake();
            ExplosionType = System.Services.ExplosionType.Small;
            Collider2D = GetComponent<UnityEngine.CircleCollider2D>();
        }

        public override void Explode()
        {
            if (Exploded)
                return;
            base.Explode();
            Collider2D.radius = ExplosionBaseRadius;
        }
    }
}
