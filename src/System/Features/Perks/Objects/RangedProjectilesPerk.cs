/*
 * Sets up the ranged projectiles base from level 15 with 3.5f and 1.00f, as Common, with up to two
 * active copies.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class RangedProjectilesPerk : RangedProjectilesPerkBase
    {
        public RangedProjectilesPerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 15,
        }, 3.5f, 1.00f)
        {
            MaxActiveCount = 2;
            Rarity = FeatureRarity.Common;
        }
    }
}
