/*
 * Uncommon cannon perk at level 15, capped at one activation, passing 0.2 as its only numeric
 * argument to CannonPerk.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class CannonUpDamage20Perk : CannonPerk
    {
        #region Constructors

        public CannonUpDamage20Perk()
            : base(new PerkAvailabilityConfiguration
            {
                Level = 15,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    ProbabilityMultiplier = 1,
                    PerkDependencies = new List<PerkDependenciesConfiguration>{new PerkDependenciesConfiguration
                    {
                        // Single dependency on CannonUpDamage10Perk with multiplier 1; Mode is not
                        // set here, so the configuration's default applies.
                        DependencyType = typeof(CannonUpDamage10Perk)
                    }
                }}}, 0.2f)
        {
            Rarity = FeatureRarity.Uncommon;
            MaxActiveCount = 1;
        }

        #endregion
    }
}
