/*
 * Sets up the spacecraft scaling base from level 25 with the value -1, as Uncommon, with up to
 * three copies, and includes it on the initial selection.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class ShrinkSpacecraftPerk : SpacecraftScalingPerk
    {
        public ShrinkSpacecraftPerk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 25,
            }, -1)
        {
            MaxActiveCount = 3;
            Rarity = FeatureRarity.Uncommon;
            IncludeOnInitialSelection = true;
        }
    }
}
