/*
 * Sets up a Common stat perk from level 0 with only the third slot set, to 0.15f, included on the
 * initial selection.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftUpSpeed15Perk : SpacecraftStatsPerk
    {
        public SpacecraftUpSpeed15Perk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 0,
            }, 0, 0, 0.15f, 0)
        {
            Rarity = FeatureRarity.Common;
            IncludeOnInitialSelection = true;
        }
    }
}
