/*
 * Epic level-10 perk, one activation at most, whose Activate is empty; its effect is the public
 * DamageOnContactMultiplier of 2.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class IncreaseDamageGivenOnContactPerk : PerkBase<FeatureConfig>
    {
        #region Fields

        public float DamageOnContactMultiplier = 2;

        #endregion

        public IncreaseDamageGivenOnContactPerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 10,
            BlockingDependencies = new MultiplePerkDependencyConfiguration
            {
                ProbabilityMultiplier = 8,
                PerkDependencies = new List<PerkDependenciesConfiguration>{new PerkDependenciesConfiguration
                {
                    // Depends on DecreaseDamageTakenOnContactPerk with probability multiplier 8,
                    // the largest among these perks, and the default Mode.
                    DependencyType = typeof(DecreaseDamageTakenOnContactPerk)
                }
            }}})
        {
            MaxActiveCount = 1;
            Rarity = FeatureRarity.Epic;
        }

        #region Public methods
        public override void Activate()
        {
    
        }
        #endregion
    }
}
