/*
 * Raises fire rate and damage for the loadout's weapons of one type only, scaled by the stacked
 * count. Activate removes any earlier boost before applying the new one, and Deactivate removes
 * it, both using the count stored when the boost was applied.
 */
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
    /// <summary>
    /// Raises fire rate and damage of the loadout's weapons of one type.
    /// </summary>
    public abstract class SpacecraftLoadoutComboPerk : OneTimePerk<SpacecraftFeatureConfig>
    {
        private readonly WeaponType _weaponType;
        private readonly float _fireRate;
        private readonly float _damage;
        private int _appliedCount;

        protected SpacecraftLoadoutComboPerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration, WeaponType weaponType, float fireRate, float damage)
            : base(perkAvailabilityConfiguration)
        {
            _weaponType = weaponType;
            _fireRate = fireRate;
            _damage = damage;
        }

        public override void Activate()
        {
            Remove();
            // Stored so Remove subtracts exactly what was added, e.g. a boost applied with count 2
            // is removed with 2 even after ActiveCount changes.
            _appliedCount = ActiveCount;
            PerkHelpers.IncreaseWeaponTypeFirerate(Config.Spacecraft, _weaponType, _fireRate, _appliedCount);
            PerkHelpers.IncreaseWeaponTypeDamage(Config.Spacecraft, _weaponType, _damage, _appliedCount);
            IsActive = true;
        }

        public override void Deactivate()
        {
            base.Deactivate();
            Remove();
        }

        private void Remove()
        {
            // Nothing is applied before the first Activate or after a removal, so this skips a
            // second subtraction.
            if (_appliedCount == 0) return;
            PerkHelpers.DecreaseWeaponTypeFirerate(Config.Spacecraft, _weaponType, _fireRate, _appliedCount);
            PerkHelpers.DecreaseWeaponTypeDamage(Config.Spacecraft, _weaponType, _damage, _appliedCount);
            _appliedCount = 0;
        }
    }
}
