/*
 * Each activation first undoes the previous one, then records every armed weapon's projectile
 * lifetime, applies the new lifetime and extra damage scaled by the stacked count, and keeps that
 * count. Deactivate and later activations undo it with the same count, putting back the recorded
 * lifetimes.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models.Weapons;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
    /// <summary>
    /// Projectiles live a short time, so they reach less far, and hit harder.
    /// </summary>
    public abstract class RangedProjectilesPerkBase : OneTimePerk<SpacecraftFeatureConfig>
    {
        private readonly float _lifetime;
        private readonly float _damage;
        private readonly Dictionary<Projectile, float> _lifetimes = new Dictionary<Projectile, float>();
        private int _appliedCount;

        protected RangedProjectilesPerkBase(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float lifetime, float damage)
            : base(perkAvailabilityConfiguration)
        {
            _lifetime = lifetime;
            _damage = damage;
        }

        public override void Activate()
        {
            Remove();
            // The kept count lets Remove subtract what was added, e.g. damage applied at count 2
            // is removed at 2 even after ActiveCount becomes 3.
            _appliedCount = ActiveCount;
            // Recorded after Remove has put back earlier values, so the stored lifetimes are the
            // unmodified ones; empty slots and weapons without a projectile are skipped.
            foreach (var weapon in Config.Spacecraft.Arsenal.Select(s => s.Weapon).Where(w => w != null && w.Projectile != null))
                _lifetimes[weapon.Projectile] = weapon.Projectile.Lifetime;

            PerkHelpers.SetRangeLifetime(Config.Spacecraft, _lifetime, _appliedCount);
            PerkHelpers.IncreaseDamage(Config.Spacecraft, _damage, _appliedCount);
            IsActive = true;
        }

        public override void Deactivate()
        {
            base.Deactivate();
            Remove();
        }

        private void Remove()
        {
            // Zero means nothing is applied, so a first Activate or a repeated Deactivate changes
            // nothing.
            if (_appliedCount == 0) return;
            PerkHelpers.DecreaseDamage(Config.Spacecraft, _damage, _appliedCount);
            foreach (var lifetime in _lifetimes)
                lifetime.Key.Lifetime = lifetime.Value;
            _lifetimes.Clear();
            _appliedCount = 0;
        }
    }
}
