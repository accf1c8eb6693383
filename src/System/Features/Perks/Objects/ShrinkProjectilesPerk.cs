/*
 * Sets up the projectile scaling base from level 25 with the value -1, as Uncommon, with up to
 * three active copies.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class ShrinkProjectilesPerk : ProjectileScalingPerk
    {
        public ShrinkProjectilesPerk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 25,
            }, -1)
        {
            MaxActiveCount = 3;
            Rarity = FeatureRarity.Uncommon;
        }
    }
}
