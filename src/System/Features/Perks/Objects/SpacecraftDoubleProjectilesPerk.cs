/*
 * Sets up the multiple-projectiles base with the value 2 from level 15, as Uncommon, single copy,
 * priority 10, included on the initial selection.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftDoubleProjectilesPerk : SpacecraftProjectileMultipleProjectilesPerk
    {
        public SpacecraftDoubleProjectilesPerk() : base(
            new PerkAvailabilityConfiguration {Level = 15},
            2)
        {
            Rarity = FeatureRarity.Uncommon;
            MaxActiveCount = 1;
            ActivationPriority = 10;
            IncludeOnInitialSelection = true;
        }
    }
}
