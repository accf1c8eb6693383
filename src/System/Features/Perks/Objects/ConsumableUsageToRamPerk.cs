/*
 * Rare perk allowing up to three activations and excluded from endless mode. Its Activate does
 * nothing, and its effect is exposed through GetRam.
 */
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class ConsumableUsageToRamPerk : OneTimePerk<SpacecraftFeatureConfig>
    {
        public ConsumableUsageToRamPerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 10
        })
        {
            MaxActiveCount = 3;
            Rarity = FeatureRarity.Rare;
            CanBeUsedOnEndless = false;
        }
        [Inject]
        public MetricsController MetricsController { get; set; }
        /// <summary>
        /// Computed on every call as ActiveCount times the run's total consumable actions, so 2
        /// activations and 5 consumable uses give 10.
        /// </summary>
        public int GetRam()
        {
            return ActiveCount* MetricsController.RunMetrics.FeatureMetrics.ConsumableCounter.Action.Total;
        }
        public override  void Activate()
        {
        }

    }
}
