/*
 * Sets up a Common stat perk from level 15 with 0.4f in the second slot and -0.3f in the third.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftUpFireRate40DownSpeed30Perk : SpacecraftStatsPerk
    {
        public SpacecraftUpFireRate40DownSpeed30Perk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 15,
            }, 0, 0.4f, -0.3f, 0)
        {
            Rarity = FeatureRarity.Common;
        }
    }
}
