/*
 * Describes one weapon: its type, projectile, radar, spawn pattern, firing numbers and colors,
 * plus runtime values such as NextFireTime and UniqueId. The first value ever assigned to FireRate
 * is kept in InitialFireRate, so the starting rate survives later changes. NonDestructive falls
 * back to a helper's answer for the weapon's type until it is set explicitly. Clone builds a copy,
 * giving it its own Radar and Projectile clones. Equality and hashing go by Name alone.
 */
using System;
using Assets.Scripts.System.Helpers;
using Newtonsoft.Json;
using UnityEngine;

namespace Assets.Scripts.System.Models.Weapons
{
    public class Weapon : IEquatable<Weapon>
    {
        public const string FireRatePropertyName = "FireRate";
        public const string ProjectilesCountPropertyName = "ProjectilesCount";
        public const string RamPropertyName = "Ram";

        public WeaponType Type { get; set; }
        public WeaponSubType SubType { get; set; }
        public string Name { get; set; }
        public Projectile Projectile { get; set; }
        public Radar Radar { get; set; }
        public string SpawnerPattern { get; set; }
        public int ProjectilesCount { get; set; }
        public float ConeAngle { get; set; }

        public float? InitialFireRate { get; set; }
        public WeaponWeight Weight { get; set; }
        public int Ram { get; set; }
        public ColorWrapper PlayerColor { get; set; }
        public ColorWrapper EnemyColor { get; set; }

        private float _firerate;
        private bool? _nonDestructive;
        public float NextFireTime = 0f;

        public float FireRate
        {
            get { return _firerate; }
            set
            {

                // Only the first assignment seeds InitialFireRate. For example, setting 2 and then
                // 1.5 leaves InitialFireRate at 2 and FireRate at 1.5.
                if (InitialFireRate == null) InitialFireRate = value;

                _firerate = value;
            }
        }

        public bool NonDestructive
        {
            get
            {
                // Null means it was never assigned, so the value is recomputed from the weapon on
                // every read.
                if (_nonDestructive == null)
                {
                    return WeaponHelpers.IsNativeNonDestructiveType(this);
                }
                else
                {
                    return _nonDestructive.Value;
                }
            }
            set
            {
                _nonDestructive = value;
            }
        }
        public bool NotInitial { get; set; }
        public bool Unique { get; set; }
        /// <summary>
        /// The initializer runs for every new instance, and Clone does not copy this field, so a
        /// clone always gets a different id from its source.
        /// </summary>
        public Guid UniqueId = Guid.NewGuid();

        public string ExplosionAnimation { get; set; }

        public bool Muted { get; set; }

        #region Unity Runtime

        public static Weapon Clone(Weapon e)
        {
            if (e == null) return e;

            var result = new Weapon();

            // The FireRate setter first seeds the clone's InitialFireRate with the current rate.
            // The next line then overwrites it with the source's own InitialFireRate, null
            // included.
            result.FireRate = e.FireRate;
            result.InitialFireRate = e.InitialFireRate;
            result.Name = e.Name;
            result.NextFireTime = e.NextFireTime;
            result.ProjectilesCount = e.ProjectilesCount;
            result.SpawnerPattern = e.SpawnerPattern;
            result.Type = e.Type;
            result.Muted = e.Muted;
            result.SubType = e.SubType;

            result.Radar = Radar.Clone(e.Radar);
            result.Projectile = Projectile.Clone(e.Projectile);

            result.Ram = e.Ram;
            // Reading e.NonDestructive yields the helper fallback when the source never set it.
            // The clone therefore always stores an explicit value and stops following later
            // type-based fallbacks.
            result.NonDestructive = e.NonDestructive;
            result.Weight = e.Weight;
            result.ConeAngle = e.ConeAngle;
            result.NotInitial = e.NotInitial;

            result.Unique = e.Unique;
            result.ExplosionAnimation = e.ExplosionAnimation;
            result.PlayerColor = e.PlayerColor;
            result.EnemyColor = e.EnemyColor;

            return result;
        }

        /// <summary>
        /// Only Name is compared, so two weapons with the same Name but different stats are equal,
        /// and two null names are equal. GetHashCode also uses Name only, which keeps it consistent
        /// with this.
        /// </summary>
        public bool Equals(Weapon other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return string.Equals(Name, other.Name);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != this.GetType()) return false;
            return Equals((Weapon)obj);
        }

        public override int GetHashCode()
        {
            return Name != null ? Name.GetHashCode() : 0;
        }
        #endregion
    }
}
