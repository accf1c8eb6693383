/*
 * Applies the four stat changes scaled by the stacked count and keeps that count so the same
 * amounts can come off again. Each Activate removes the previous application first, so
 * re-activating after the count rises from 1 to 2 replaces one application with two instead of
 * adding two on top of one. Stats left at 0 are still passed to the helpers with a zero share.
 */
using Assets.Scripts.System.Features.Configs;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
    /// <summary>
    /// Changes the player's health, fire rate, speed and damage by the given shares, once per
    /// stacked count; negative shares lower them. Deactivate takes back what Activate applied.
    /// </summary>
    public abstract class SpacecraftStatsPerk : OneTimePerk<SpacecraftFeatureConfig>
    {
        private readonly float _health;
        private readonly float _fireRate;
        private readonly float _speed;
        private readonly float _damage;

        private int _appliedCount;

        protected SpacecraftStatsPerk(PerkAvailabilityConfiguration perkAvailabilityConfiguration, float health = 0, float fireRate = 0, float speed = 0, float damage = 0)
            : base(perkAvailabilityConfiguration)
        {
            _health = health;
            _fireRate = fireRate;
            _speed = speed;
            _damage = damage;
        }

        public override void Activate()
        {
            Remove();

            // Stored rather than read again in Remove, because ActiveCount may have changed by the
            // time the changes are taken back.
            _appliedCount = ActiveCount;
            PerkHelpers.IncreaseHealth(Config.Spacecraft, _health, _appliedCount);
            PerkHelpers.IncreaseFirerate(Config.Spacecraft, _fireRate, _appliedCount);
            PerkHelpers.IncreaseSpeed(Config.Spacecraft, _speed, _appliedCount);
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
            // A zero count means nothing to take back, which keeps a repeated Deactivate from
            // lowering stats twice.
            if (_appliedCount == 0) return;

            PerkHelpers.DecreaseHealth(Config.Spacecraft, _health, _appliedCount);
            PerkHelpers.DecreaseFirerate(Config.Spacecraft, _fireRate, _appliedCount);
            PerkHelpers.DecreaseSpeed(Config.Spacecraft, _speed, _appliedCount);
            PerkHelpers.DecreaseDamage(Config.Spacecraft, _damage, _appliedCount);
            _appliedCount = 0;
        }
    }
}
