/*
 * Spacecraft variant that spawns a named grenade weapon at its own position when its explosion
 * ends, then hides its sprite.
 */
using UnityEngine;
using Assets.Scripts.System.Controllers;

namespace Assets.Scripts.Scenes.Levels.Views
{
    public class SpawnGrenadeOnExplosionSpacecraftView : SpacecraftView
    {
        [Inject]
        public WeaponController WeaponController { get; set; }

        [Inject]
        public SpawnController SpawnController { get; set; }

        public string GrenadeName;

        /// <summary>
        /// Builds the weapon from GrenadeName and sets its projectile lifetime to zero. It then
        /// spawns the weapon under this ship's parent with the DamageAll tag, marked as created by
        /// a feature of this object.
        /// </summary>
        public void ExplosionEnded()
        {
            var weapon = WeaponController.GetNewWeapon(GrenadeName);
            weapon.Projectile.Lifetime = 0;
            SpawnController.SpawnWeapon(weapon, transform.position, transform.rotation, transform.parent.gameObject, "DamageAll", new System.Models.Weapons.ProjectileInformation{ CreatedByFeature = true, Creator = gameObject.name }, false);
            GetComponent<SpriteRenderer>().enabled = false;
        }
    }
}
