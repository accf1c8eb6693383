/*
 * Sets up a Common stat perk from level 15 with -0.075f in the first slot and 0.4f in the fourth.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftUpDamage40DownHealth075Perk : SpacecraftStatsPerk
    {
        public SpacecraftUpDamage40DownHealth075Perk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 15,
            }, -0.075f, 0, 0, 0.4f)
        {
            Rarity = FeatureRarity.Common;
        }
    }
}
