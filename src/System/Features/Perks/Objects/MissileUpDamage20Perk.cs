/*
 * Uncommon level-15 missile perk, capped at one activation, passing 0 and 0.2 to MissilePerk.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class MissileUpDamage20Perk : MissilePerk
    {
        #region Constructors

        public MissileUpDamage20Perk()
            : base(new PerkAvailabilityConfiguration
            {
                Level = 15,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    ProbabilityMultiplier = 1,
                    PerkDependencies = new List<PerkDependenciesConfiguration>{new PerkDependenciesConfiguration
                    {
                        // Single dependency on MissileUpDamage10Perk with multiplier 1 and the
                        // default Mode, the missile counterpart of the cannon damage chain.
                        DependencyType = typeof(MissileUpDamage10Perk)
                    }
                }}}, 0f, 0.2f)
        {
            Rarity = FeatureRarity.Uncommon;
            MaxActiveCount = 1;
        }

        #endregion
    }
}
