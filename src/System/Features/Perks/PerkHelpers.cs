using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.Levels.Models;
using Assets.Scripts.Scenes.Levels.Models.Signals;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Modules.Navigation;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Features.Perks
{
    /// <summary>
    /// The changes perks and consumables make to spacecrafts, weapons and enemies. Every Increase
    /// has a Decrease with the same arguments that takes it back: health and speed move by a share
    /// of the initial value, weapon values are multiplied by (1 + percentage * count).
    /// </summary>
    public static class PerkHelpers
    {
        /// <summary>
        /// Level of perks that are never offered in a level selection.
        /// </summary>
        public const int NoLevel = -1;

        private const float ProjectileScaleStep = 0.25f;

        #region Spacecraft stats

        public static void IncreaseHealth(Spacecraft spacecraft, float percentage, int count = 1)
        {
            var delta = (spacecraft.InitialHealth ?? spacecraft.Health) * percentage * count;
            if (spacecraft.MaxHealth.HasValue)
            {
                spacecraft.MaxHealth += delta;
            }

            spacecraft.Health += delta;
        }

        public static void DecreaseHealth(Spacecraft spacecraft, float percentage, int count = 1)
        {
            IncreaseHealth(spacecraft, -percentage, count);
        }

        /// <summary>
        /// Heals by a share of the maximum health, never above it.
        /// </summary>
        public static void IncreaseCurrentHealth(Spacecraft spacecraft, float percentage)
        {
            var max = spacecraft.MaxHealth ?? spacecraft.InitialHealth ?? spacecraft.Health;
            spacecraft.Health = Mathf.Min(max, spacecraft.Health + max * percentage);
        }

        public static void IncreaseSpeed(Spacecraft spacecraft, float percentage, int count = 1)
        {
            spacecraft.Speed += (spacecraft.InitialSpeed ?? spacecraft.Speed) * percentage * count;
        }

        public static void DecreaseSpeed(Spacecraft spacecraft, float percentage, int count = 1)
        {
            IncreaseSpeed(spacecraft, -percentage, count);
        }

        /// <summary>
        /// Sets the scale the spacecraft grows or shrinks to: sign 1 grows by the percentage, -1
        /// shrinks by it, over time seconds.
        /// </summary>
        public static void IncreaseSpacecraftScale(Spacecraft spacecraft, float percentage, int sign, float time)
        {
            var factor = 1 + percentage;
            spacecraft.Scale = sign >= 0 ? spacecraft.Scale * factor : spacecraft.Scale / factor;
            spacecraft.ScaleTime = time;
        }

        #endregion

        #region Weapons

        public static void IncreaseDamage(Spacecraft spacecraft, float percentage, int count = 1)
        {
            foreach (var weapon in Weapons(spacecraft))
                weapon.Projectile.Damage *= Factor(percentage, count);
        }

        public static void DecreaseDamage(Spacecraft spacecraft, float percentage, int count = 1)
        {
            foreach (var weapon in Weapons(spacecraft))
                weapon.Projectile.Damage /= Factor(percentage, count);
        }

        public static void IncreaseDroneDamage(Spacecraft drone, float percentage, int count)
        {
            IncreaseDamage(drone, percentage, count);
        }

        public static void IncreaseFirerate(Spacecraft spacecraft, float percentage, int count = 1)
        {
            foreach (var weapon in Weapons(spacecraft))
                weapon.FireRate *= Factor(percentage, count);
        }

        public static void DecreaseFirerate(Spacecraft spacecraft, float percentage, int count = 1)
        {
            foreach (var weapon in Weapons(spacecraft))
                weapon.FireRate /= Factor(percentage, count);
        }

        public static void IncreaseExplosionRadius(Spacecraft spacecraft, float percentage, int count = 1)
        {
            foreach (var weapon in Weapons(spacecraft))
                weapon.Projectile.ExplosionRadius *= Factor(percentage, count);
        }

        public static void DecreaseExplosionRadius(Spacecraft spacecraft, float percentage, int count = 1)
        {
            foreach (var weapon in Weapons(spacecraft))
                weapon.Projectile.ExplosionRadius /= Factor(percentage, count);
        }

        public static void IncreaseWeaponTypeDamage(Spacecraft spacecraft, WeaponType type, float percentage, int count = 1)
        {
            foreach (var weapon in Weapons(spacecraft).Where(w => w.Type == type))
                weapon.Projectile.Damage *= Factor(percentage, count);
        }

        public static void DecreaseWeaponTypeDamage(Spacecraft spacecraft, WeaponType type, float percentage, int count = 1)
        {
            foreach (var weapon in Weapons(spacecraft).Where(w => w.Type == type))
                weapon.Projectile.Damage /= Factor(percentage, count);
        }

        public static void IncreaseWeaponTypeFirerate(Spacecraft spacecraft, WeaponType type, float percentage, int count = 1)
        {
            foreach (var weapon in Weapons(spacecraft).Where(w => w.Type == type))
                weapon.FireRate *= Factor(percentage, count);
        }

        public static void DecreaseWeaponTypeFirerate(Spacecraft spacecraft, WeaponType type, float percentage, int count = 1)
        {
            foreach (var weapon in Weapons(spacecraft).Where(w => w.Type == type))
                weapon.FireRate /= Factor(percentage, count);
        }

        /// <summary>
        /// Projectiles grow by a quarter per count with sign 1 and shrink by as much with -1;
        /// the opposite sign with the same count undoes it.
        /// </summary>
        public static void ApplyProjectileScaleModifiers(Spacecraft spacecraft, int count, int sign)
        {
            var factor = Factor(ProjectileScaleStep, count);
            foreach (var weapon in Weapons(spacecraft))
            {
                weapon.Projectile.Scale = sign >= 0 ? weapon.Projectile.Scale * factor : weapon.Projectile.Scale / factor;
            }
        }

        /// <summary>
        /// Projectiles live lifetime seconds, shorter for each stacked count.
        /// </summary>
        public static void SetRangeLifetime(Spacecraft spacecraft, float lifetime, int count)
        {
            foreach (var weapon in Weapons(spacecraft))
                weapon.Projectile.Lifetime = lifetime / Mathf.Max(1, count);
        }

        public static void ChangeAllWeaponsToPiercing(Spacecraft spacecraft)
        {
            foreach (var weapon in Weapons(spacecraft))
                weapon.NonDestructive = true;
        }

        public static void ChangeAllWeaponsToPiercingDrone(Spacecraft drone)
        {
            ChangeAllWeaponsToPiercing(drone);
            if (drone.Loadout == null) return;
            foreach (var weapon in drone.Loadout)
                weapon.NonDestructive = true;
        }

        /// <summary>
        /// Fires the weapon from the spacecraft of the config, as a feature's own projectile.
        /// </summary>
        public static GameObject FireWeapon(SpawnController spawnController, Weapon weapon, SpacecraftFeatureConfig config, string tag, string creator)
        {
            var transform = config.GameObject.transform;
            return spawnController.SpawnWeapon(weapon, transform.position, transform.rotation, config.GameObject, tag,
                new ProjectileInformation {Creator = creator, CreatedByFeature = true});
        }

        /// <summary>
        /// Fires the weapon from origin, moved up to offset in each direction, owned by owner.
        /// </summary>
        public static GameObject FireWeaponWithOriginRandomOffset(SpawnController spawnController, Weapon weapon, GameObject origin, GameObject owner, float offset, string tag, string creator)
        {
            var position = (Vector2) origin.transform.position +
                           new Vector2(RandomHelpers.Range(-offset, offset), RandomHelpers.Range(-offset, offset));
            return spawnController.SpawnWeapon(weapon, position, origin.transform.rotation, owner, tag,
                new ProjectileInformation {Creator = creator, CreatedByFeature = true});
        }

        #endregion

        #region Enemies

        /// <summary>
        /// enable false stops the navigation of the given enemies and holds them still; true lets
        /// them move again.
        /// </summary>
        public static void FreezeEnemies(WaveController waveController, SpacecraftMapper spacecraftMapper, IEnumerable<Spacecraft> spacecrafts, bool enable)
        {
            foreach (var view in Views(spacecraftMapper, spacecrafts))
            {
                foreach (var navigation in view.GetComponents<NavigationModule>())
                    navigation.enabled = enable;

                var body = view.GetComponent<Rigidbody2D>();
                if (body != null && !enable)
                    body.velocity = Vector2.zero;
            }
        }

        /// <summary>
        /// Disables or enables again the weapons of the given enemies; disables stack.
        /// </summary>
        public static void ToggleEnemyWeapons(WaveController waveController, SpacecraftMapper spacecraftMapper, bool enable, IEnumerable<Spacecraft> spacecrafts)
        {
            foreach (var view in Views(spacecraftMapper, spacecrafts))
            {
                var weapons = view.GetComponent<WeaponsModuleView>();
                if (weapons != null)
                    weapons.IsEnabled = enable;
            }
        }

        /// <summary>
        /// Deals every given enemy a share of its initial health as damage from creator.
        /// </summary>
        public static void TakeDamageToAllEnemies(WaveController waveController, SpacecraftTookDamageSignal signal, SpacecraftMapper spacecraftMapper, IEnumerable<Spacecraft> spacecrafts, float percentage, string creator)
        {
            foreach (var spacecraft in spacecrafts.Where(s => s != null).ToList())
            {
                signal.Dispatch(new DamageInfo
                {
                    Target = spacecraft,
                    Damage = (spacecraft.InitialHealth ?? spacecraft.Health) * percentage,
                    FrameworkSource = creator
                });
            }
        }

        #endregion

        private static float Factor(float percentage, int count)
        {
            return 1 + percentage * count;
        }

        private static IEnumerable<Weapon> Weapons(Spacecraft spacecraft)
        {
            if (spacecraft.Arsenal == null) return Enumerable.Empty<Weapon>();
            return spacecraft.Arsenal.Select(slot => slot.Weapon).Where(w => w != null && w.Projectile != null).ToList();
        }

        private static IEnumerable<Scenes.Levels.Views.SpacecraftView> Views(SpacecraftMapper spacecraftMapper, IEnumerable<Spacecraft> spacecrafts)
        {
            if (spacecrafts == null) yield break;
            foreach (var spacecraft in spacecrafts.ToList())
            {
                Scenes.Levels.Views.SpacecraftView view;
                if (spacecraft != null && spacecraftMapper.Views.TryGetValue(spacecraft, out view) && view)
                    yield return view;
            }
        }
    }
}
