/*
 * Sets up a Common stat perk from level 0 with only the second slot set, to 0.1f, included on the
 * initial selection.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftUpFireRate10Perk : SpacecraftStatsPerk
    {
        public SpacecraftUpFireRate10Perk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 0,
            }, 0, 0.1f, 0, 0)
        {
            Rarity = FeatureRarity.Common;
            IncludeOnInitialSelection = true;
        }
    }
}
