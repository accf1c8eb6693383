/*
 * Sets up the projectile-miss base from level 20 with the value 0.08f, as a Rare perk.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    class ProjectileMissPerk : ProjectileMissPerkBase
    {
        public ProjectileMissPerk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 20,
            },
            0.08f)
        {
            Rarity = FeatureRarity.Rare;
        }
    }
}
