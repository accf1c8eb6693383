/*
 * Sets up a Legendary stat perk from level 50 with the fractions 0.3f, 0.2f, 0.3f and 0.3f,
 * included on the initial selection.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftUpDamage30Health30Speed30FireRate20Perk : SpacecraftStatsPerk
    {
        public SpacecraftUpDamage30Health30Speed30FireRate20Perk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 50,
            }, 0.3f, 0.2f, 0.3f, 0.3f)
        {
            Rarity = FeatureRarity.Legendary;
            IncludeOnInitialSelection = true;
        }
    }
}
