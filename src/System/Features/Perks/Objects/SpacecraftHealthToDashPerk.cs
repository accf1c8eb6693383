/*
 * Scales the player's dash recovery by the spacecraft's health relative to its initial health, and
 * re-evaluates on every property change of the observed spacecraft. The value read when the perk
 * activates is the base for every scaling.
 */
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.Observable;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftHealthToDashPerk : SpacecraftHealthAwarePerkBase<Spacecraft, SpacecraftObservableFeatureConfig>
    {
        private float _initialDash;

        public SpacecraftHealthToDashPerk() : base(new PerkAvailabilityConfiguration { Level = 20 })
        {
            MaxActiveCount = 1;
            Rarity = FeatureRarity.Rare;
        }

        [Inject]
        public PlayerController PlayerController { get; set; }

        public override void Activate()
        {
            // Captured before subscribing, so every Apply scales this value; for example, base 2
            // with 40 of 100 initial health gives 2 × 0.4 = 0.8.
            _initialDash = PlayerController.DashRecovery;

            base.Activate();
        }

        protected override void Apply()
        {
            // InitialHealth must have a value; health 0 gives a dash recovery of 0.
            var health = Target.Health / Target.InitialHealth.Value;

            // At or above initial health the dash value is restored to the base value, so it is
            // never increased.
            if (health >= 1)
            {
                PlayerController.DashRecovery = _initialDash;
                return;
            }

            PlayerController.DashRecovery = _initialDash * health;
        }
    }
}
