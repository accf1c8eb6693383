/*
 * Sets up a Common stat perk from level 15 with -0.2f in the third slot and 0.4f in the fourth.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftUpDamage40DownSpeed20Perk : SpacecraftStatsPerk
    {
        public SpacecraftUpDamage40DownSpeed20Perk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 15,
            }, 0, 0, -0.2f, 0.4f)
        {
            Rarity = FeatureRarity.Common;
        }
    }
}
