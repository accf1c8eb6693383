/*
 * Rare level-20 drone multiplier perk, up to two activations, passing 2 to DroneMultiplierPerk.
 * Its dependencies are the AllDrones preset joined in Or mode with multiplier 1.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class DuplicateDronesPerk : DroneMultiplierPerk
    {
        #region Constructors 

        public DuplicateDronesPerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 20,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    Mode = MultiplePerkDependencyConfiguration.LogicMode.Or,
                    ProbabilityMultiplier = 1,
                    PerkDependencies = PerkDependencyConfigurationPresets.AllDrones
                }
        }, 2)
        {
            MaxActiveCount = 2;
            Rarity = FeatureRarity.Rare;
        }

        #endregion
    }
}
