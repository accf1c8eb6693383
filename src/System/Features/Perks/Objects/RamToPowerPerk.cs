/*
 * Turns spare RAM into stat gains when activated. The spare amount is the ship's Ram plus the
 * injected PerkContainer's RamAddition, minus the Ram summed over the loadout. That amount, with a
 * fixed 0.01f, is passed to four PerkHelpers stat methods.
 */
using System.Linq;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class RamToPowerPerk : OneTimePerk<SpacecraftFeatureConfig>
    {
        private const float _percentage = 0.01f;

        public RamToPowerPerk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 3,
            })
        {
            Rarity = FeatureRarity.Uncommon;
            MaxActiveCount = 1;
            CanBeUsedOnEndless = false;
        }

        /// <summary>
        /// Must be injected before Activate runs, because Activate reads RamAddition from it.
        /// </summary>
        [Inject]
        public PerkContainer PerkContainer { get; set; }

        public override void Activate()
        {
            int loadoutRam = Config.Spacecraft.Loadout.Sum(r => r.Ram);
            // Example: Ram 10, RamAddition 2 and a loadout summing to 7 gives 5. An empty loadout
            // sums to 0.
            int remainingRam = Config.Spacecraft.Ram + this.PerkContainer.RamAddition - loadoutRam;
            if (remainingRam <= 0)
            {
                return;
            }

            // The four helpers run in this order, each with the same 0.01f and remaining amount.
            PerkHelpers.IncreaseExplosionRadius(Config.Spacecraft, _percentage, remainingRam);
            PerkHelpers.IncreaseFirerate(Config.Spacecraft, _percentage, remainingRam);
            PerkHelpers.IncreaseDamage(Config.Spacecraft, _percentage, remainingRam);
            PerkHelpers.IncreaseHealth(Config.Spacecraft, _percentage, remainingRam);
        }
    }
}
