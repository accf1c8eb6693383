/*
 * Sets up the drone projectile multiplier base with the value 2 from level 10. Its dependency list
 * uses Or mode over the AllDrones preset, at probability multiplier 1.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class DroneTripleProjectilesPerk : DroneProjectileMultiplierPerk
    {
        public DroneTripleProjectilesPerk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 10,
                BlockingDependencies = new MultiplePerkDependencyConfiguration
                {
                    Mode = MultiplePerkDependencyConfiguration.LogicMode.Or,
                    ProbabilityMultiplier = 1,
                    PerkDependencies = PerkDependencyConfigurationPresets.AllDrones,
                },
            }, 2)
        {
            Rarity = FeatureRarity.Uncommon;
            // Up to four copies can be active. ActivationPriority -1 sits below the 7 to 10 that
            // the spacecraft projectile perks use.
            MaxActiveCount = 4;
            ActivationPriority = -1;
        }
    }
}
