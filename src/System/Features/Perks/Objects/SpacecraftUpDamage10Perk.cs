/*
 * Sets up a stat perk from level 0 with only the fourth fraction set, to 0.1f, as Common, included
 * on the initial selection.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftUpDamage10Perk : SpacecraftStatsPerk
    {
        public SpacecraftUpDamage10Perk() : base(new PerkAvailabilityConfiguration
        {
            Level = 0,
        }, 0, 0, 0, 0.1f)
        {
            Rarity = FeatureRarity.Common;
            IncludeOnInitialSelection = true;
        }
    }
}
