/*
 * Raises the spacecraft's damage in proportion to its missing health, and recomputes the bonus
 * each time the bound Health property changes. The last applied bonus is kept, so each update
 * first removes it and then applies the new one. Deactivate removes the bonus and drops the
 * binding.
 */
using Assets.Scripts.IOToolkit.ComponentModel.Binding;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class HurtingSpreePerk : ProjectileHitEnemyDestroyedOneTimePerk<SpacecraftFeatureConfig>
    {
        private DataBinding _playerHealthBind;
        /// <summary>
        /// Bonus currently applied, stored as the fraction of health missing at the last update; 0
        /// when none is applied.
        /// </summary>
        private float _previousDamageIncrecase;

        public HurtingSpreePerk() : base(new PerkAvailabilityConfiguration { Level = 20 })
        {
            Rarity = FeatureRarity.Uncommon;
            MaxActiveCount = 2;
        }

        protected DataBindingController Binder { get; private set; }

        public override void Activate()
        {
            // A repeated Activate without Deactivate replaces the earlier binding.
            if (Binder != null)
            {
                Binder.Unbind(_playerHealthBind);
            }
            Binder = new DataBindingController();

            _playerHealthBind = Binder.Bind<Spacecraft>(Config.Spacecraft, "Health", s => { UpdateStats(); }, true);
        }

        public override void Deactivate()
        {
            PerkHelpers.DecreaseDamage(Config.Spacecraft, _previousDamageIncrecase, ActiveCount);

            base.Deactivate();

            Binder.Unbind(_playerHealthBind);

            // Reset so that a later update does not remove the same bonus a second time.
            _previousDamageIncrecase = 0;
        }

        private void UpdateStats()
        {
            if (ActiveCount <= 0)
            {
                return;
            }

            // Fraction of health missing: 25 health of 100 max gives 0.75, and full health gives
            // 0. MaxHealth must have a value here.
            var damageIncreaseMultiplier = 1 - Config.Spacecraft.Health / Config.Spacecraft.MaxHealth.Value;

            // Removing the old bonus before adding the new one keeps repeated health changes from
            // stacking.
            PerkHelpers.DecreaseDamage(Config.Spacecraft, _previousDamageIncrecase, ActiveCount);

            PerkHelpers.IncreaseDamage(Config.Spacecraft, damageIncreaseMultiplier, ActiveCount);

            _previousDamageIncrecase = damageIncreaseMultiplier;
        }
    }
}
