using Assets.Scripts.System.Features.Configs;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
    /// <summary>
    /// Raises damage and fire rate of every weapon in the loadout, whatever its type.
    /// </summary>
    public abstract class MixWeaponPerkBase : OneTimePerk<SpacecraftFeatureConfig>
    {
        private readonly float _damage;
        private readonly float _fireRate;
        private int _appliedCount;

        protected MixWeaponPerkBase(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float damage, float fireRate)
            : base(perkAvailabilityConfiguration)
        {
            _damage = damage;
            _fireRate = fireRate;
        }

        public override void Activate()
        {
            Remove();
            _appliedCount = ActiveCount;
            PerkHelpers.IncreaseDamage(Config.Spacecraft, _damage, _appliedCount);
            PerkHelpers.IncreaseFirerate(Config.Spacecraft, _fireRate, _appliedCount);
            IsActive = true;
        }

        public override void Deactivate()
        {
            base.Deactivate();
            Remove();
        }

        private void Remove()
        {
            if (_appliedCount == 0) return;
            PerkHelpers.DecreaseDamage(Config.Spacecraft, _damage, _appliedCount);
            PerkHelpers.DecreaseFirerate(Config.Spacecraft, _fireRate, _appliedCount);
            _appliedCount = 0;
        }
    }
}
