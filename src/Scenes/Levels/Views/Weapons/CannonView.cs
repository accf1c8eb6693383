using UnityEngine;
using Assets.Scripts.System.Models.Weapons;

namespace Assets.Scripts.Scenes.Levels.Views.Weapons
{
    /// <summary>
    /// Projectile fired with a single impulse, whose range limits how long it lives.
    /// </summary>
    public class CannonView : SimpleProjectileView
    {
        public virtual void SetParameters(Projectile projectile)
        {
            Rigidbody2D.AddForce(projectile.Speed * transform.up, ForceMode2D.Impulse);
            SetupRange(projectile);
        }

        /// <summary>
        /// A range of zero means no time limit; for example, a range of 20 at speed 10 lasts 2
        /// seconds.
        /// </summary>
        protected void SetupRange(Projectile projectile)
        {
            if (projectile.Range != 0)
            {
                //Since cannon range is defined in distance that it travels, we need to convert it to time
                //Wich can be achieved by dividing the distance by velocity (d = v * t)
                StartCoroutine(DestroyAfter(projectile.Range / projectile.Speed));
            }
        }
    }
}
