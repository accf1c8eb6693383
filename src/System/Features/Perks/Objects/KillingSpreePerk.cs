/*
 * Builds a damage and fire-rate bonus from consecutive kills. Each enemy the player destroys adds
 * one step of 0.01 to both stats, up to 100 steps. Any projectile hit on the player removes every
 * step at once and restarts the count. PerkHelpers scales each step by ActiveCount.
 */
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class KillingSpreePerk : ProjectileHitEnemyDestroyedOneTimePerk<SpacecraftFeatureConfig>
    {
        private readonly float _fireRateIncrease = 0.01f;
        private readonly float _damageIncrease = 0.01f;
        /// <summary>
        /// Kills since the player was last hit by a projectile, ranging from 0 to MaxKillingCount.
        /// </summary>
        private int _killingCount;

        protected KillingSpreePerk() : base(new PerkAvailabilityConfiguration { Level = 0 })
        {
            Rarity = FeatureRarity.Uncommon;
            MaxActiveCount = 2;
        }

        public override void Activate()
        {
            base.Activate();
            // A count kept from before is applied again in one call; for example, 30 kills give
            // Buff(30), an amount of 0.3 for each stat.
            if (_killingCount > 0)
            {
                Buff(_killingCount);
            }
        }

        protected override void OnPlayerHitByProjectile(object sender, ProjectileCollisionEventArgs e)
        {
            if (_killingCount != 0)
            {
                Debuff(_killingCount);
            }

            // The streak restarts from zero whether or not any bonus was held.
            _killingCount = 0;
        }

        protected override void OnEnemyDestroyedByPlayer(Spacecraft spacecraft)
        {
            // The count and the bonus both stop at the cap.
            if (_killingCount < MaxKillingCount)
            {
                _killingCount++;
                Buff(1);
            }
        }

        /// <summary>
        /// Adds killCount steps at once: Buff(1) on each kill, or the whole kept count on Activate.
        /// </summary>
        private void Buff(int killCount)
        {
            PerkHelpers.IncreaseDamage(Config.Spacecraft, _damageIncrease * killCount, ActiveCount);
            PerkHelpers.IncreaseFirerate(Config.Spacecraft, _fireRateIncrease * killCount, ActiveCount);
        }

        /// <summary>
        /// Removes killCount steps from fire rate and damage, with the same ActiveCount scaling
        /// that Buff uses.
        /// </summary>
        private void Debuff(int killCount)
        {
            PerkHelpers.DecreaseFirerate(Config.Spacecraft, _damageIncrease * killCount, ActiveCount);
            PerkHelpers.DecreaseDamage(Config.Spacecraft, _damageIncrease * killCount, ActiveCount);
        }

        private const int MaxKillingCount = 100;
    }
}
