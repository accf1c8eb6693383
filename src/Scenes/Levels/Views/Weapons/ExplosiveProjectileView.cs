/*
 * Generic explosive projectile over any Collider2D type: Explode retags an untagged object as
 * DamageAll, fires the Explode animation trigger, plays the explosion sound unless the type is
 * None, and sets Exploded.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    [RequireComponent(typeof(Collider2D))]
    public class ExplosiveProjectileView<T> : SimpleProjectileView where T : Collider2D
    {
        protected float Lifetime;
        protected float Time;

        public System.Services.ExplosionType ExplosionType = System.Services.ExplosionType.Medium;

        protected T Collider2D;
        protected bool Exploded;

        /// <summary>
        /// Does not check Exploded itself; subclasses guard against repeat calls.
        /// </summary>
        public virtual void Explode()
        {
            if (gameObject.tag == "Untagged")
            {
                gameObject.tag = "DamageAll";
            }

            GetComponent<Animator>().SetTrigger("Explode");
            if (ExplosionType != System.Services.ExplosionType.None)
            {
                Unity.Services.AudioServiceView.Instance.PlayExplosion(ExplosionType);
            }

            Exploded = true;
        }
    }
}
