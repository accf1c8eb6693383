/*
 * Legendary level-100 perk with MaxActiveCount -1, excluded from endless mode, and with an empty
 * Activate; GetRamIncrement exposes its effect.
 */
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class FactoryBoostRamPerk : OneTimePerk<SpacecraftFeatureConfig>
    {
        #region Fields
        private const int _ramIncrement = 8;

        #endregion
        public FactoryBoostRamPerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 100
        })
        {
            MaxActiveCount = -1;
            Rarity = FeatureRarity.Legendary;
            CanBeUsedOnEndless = false;

        }

        /// <summary>
        /// Scales with activations as ActiveCount times 8, so three activations give 24.
        /// </summary>
        public int GetRamIncrement()
        {
            return ActiveCount * _ramIncrement;
        }

        public override void Activate()
        {
        }
    }
}
