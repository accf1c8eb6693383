/*
 * Launches a salvo of torpedo missiles from beyond all four sides of ScreenHelpers.WorldSize, then
 * deactivates after a fixed 2 time units. The weapon is picked using the player's Ram. The
 * vertical and horizontal counts are each split into four rows, and every spawn adds a random push
 * past the edge.
 */
using Assets.Scripts.System.Common;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Features.Consumables.Generic
{
    public class MissileBarrageConsumableBase : DisableWhileActiveConsumable<SpacecraftFeatureConfig>
    {
        private readonly int _numberOfVerticalMissilesPerSalvo;
        private readonly int _numberOfHorizontalMissilesPerSalvo;
        private readonly float _damage;

        private Weapon _missile;
        /// <summary>
        /// Random extra distance beyond WorldSize for each missile, drawn between Start 0 and End
        /// 1.
        /// </summary>
        private readonly Interval _randomRange = new Interval {End = 1, Start = 0};

        protected MissileBarrageConsumableBase(int numberOfVertical, int numberOfHorizontal, int damage)
        {
            _numberOfVerticalMissilesPerSalvo = numberOfVertical;
            _numberOfHorizontalMissilesPerSalvo = numberOfHorizontal;
            _damage = damage;
        }

        [Inject]
        public InjectionProxy<SpawnController> SpawnControllerProxy { get; set; }

        [Inject]
        public WeaponController WeaponController { get; set; }

        public override void Activate()
        {
            base.Activate();
            // Fetched on each activation and given the constructor damage before any missile
            // spawns.
            _missile = WeaponController.GetWorstWeapon(WeaponType.Missile, Config.Spacecraft.Ram, WeaponSubType.Torpedo);
            _missile.Projectile.Damage = _damage;

            // The spacing is WorldSize.x over a quarter of the vertical count. With WorldSize.x 10
            // and 8 missiles, step is 5 and i runs 1 and 2, giving x = -5, 5, -10, 10 below the
            // negative y edge and x = -2.5, 7.5, -7.5, 12.5 past the positive one.
            var step = ScreenHelpers.WorldSize.x / (_numberOfVerticalMissilesPerSalvo / 4f);

            // The loop runs the integer quarter of the count. A count of 6 gives one pass and four
            // missiles, while step uses 6 / 4f = 1.5.
            for (var i = 1; i <= _numberOfVerticalMissilesPerSalvo / 4; i++)
            {
                SpawnVerticalMissile(step, i, 0, -1);
                SpawnVerticalMissile(-step, i, 0, -1);
                // Rows with rotation 180 and dir 1 start past the positive y edge and are shifted
                // by half a step, so they fall between the opposite rows' x positions.
                SpawnVerticalMissile(step, i, 180, 1, step / 2);
                SpawnVerticalMissile(-step, i, 180, 1, step / 2);
            }

            // The same layout on the other axis, using WorldSize.y and the horizontal count.
            // Rotation 270 rows start past -WorldSize.x, and rotation 90 rows start past
            // +WorldSize.x, shifted by half a step.
            step = ScreenHelpers.WorldSize.y / (_numberOfHorizontalMissilesPerSalvo / 4f);

            for (var i = 1; i <= _numberOfHorizontalMissilesPerSalvo / 4; i++)
            {
                SpawnHorizontalMissile(step, i, 270, -1);
                SpawnHorizontalMissile(-step, i, 270, -1);
                SpawnHorizontalMissile(step, i, 90, 1, step / 2);
                SpawnHorizontalMissile(-step, i, 90, 1, step / 2);
            }

            // Uses a fixed 2-unit delay rather than StartDeactivateTimer, so neither
            // ActivationTime nor the time scale applies.
            CallAfter(Deactivate, 2f);
        }

        /// <summary>
        /// A negative step mirrors x. dir picks the side of y on which the missile starts, at
        /// WorldSize.y plus the random push.
        /// </summary>
        private void SpawnVerticalMissile(float step, int i, int rotation, int dir, float offset = 0)
        {
            var spawnController = SpawnControllerProxy.Proxy;
            var range = RandomHelpers.Range(_randomRange.Start, _randomRange.End);

            spawnController.SpawnWeapon(_missile,
                new Vector2(-step * i + offset, (ScreenHelpers.WorldSize.y + range) * dir),
                Quaternion.Euler(0, 0, rotation),
                Config.GameObject,
                Config.GameObject.tag, new ProjectileInformation {Creator = GetType().Name});
        }
        
        private void SpawnHorizontalMissile(float step, int i, int rotation, int dir, float offset = 0)
        {
            var spawnController = SpawnControllerProxy.Proxy;
            var range = RandomHelpers.Range(_randomRange.Start, _randomRange.End);

            spawnController.SpawnWeapon(_missile,
                new Vector2((ScreenHelpers.WorldSize.x + range) * dir, -step * i + offset),
                Quaternion.Euler(0, 0, rotation),
                Config.GameObject,
                Config.GameObject.tag, new ProjectileInformation {Creator = GetType().Name});
        }
    }
}
