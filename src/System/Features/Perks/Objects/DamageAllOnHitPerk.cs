/*
 * Rare level-20 variant of DamageAllOnHitPerkBase, passing 0.1 for both of the base's numeric
 * arguments.
 */
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class DamageAllOnHitPerk : DamageAllOnHitPerkBase
    {
        public DamageAllOnHitPerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 20
        }, 0.1f, 0.1f)
        {
            Rarity = FeatureRarity.Rare;
        }
    }
}
