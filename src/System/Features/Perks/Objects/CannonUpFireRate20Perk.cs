/*
 * Uncommon level-15 cannon perk, capped at one activation, passing 0 and 0.2 to CannonPerk.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class CannonUpFireRate20Perk : CannonPerk
    {
        #region Constructors

        public CannonUpFireRate20Perk()
            : base(new PerkAvailabilityConfiguration
            {
                Level = 15,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    ProbabilityMultiplier = 1,
                    PerkDependencies = new List<PerkDependenciesConfiguration>{new PerkDependenciesConfiguration
                    {
                        // Single dependency on CannonUpFireRate10Perk with multiplier 1 and the
                        // default Mode, matching CannonUpDamage20Perk's link to
                        // CannonUpDamage10Perk.
                        DependencyType = typeof(CannonUpFireRate10Perk)
                    }
                }}}, 0f, 0.2f)
        {
            Rarity = FeatureRarity.Uncommon;
            MaxActiveCount = 1;
        }

        #endregion
    }
}
