/*
 * Uncommon level-20 variant of DeactivateEnemiesNavigationOnHitPerkBase, passing 0.1 and 3 to the
 * base, the same values as the weapons-deactivation perk.
 */
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class DeactivateEnemiesNavigationOnHitPerk : DeactivateEnemiesNavigationOnHitPerkBase
    {
        public DeactivateEnemiesNavigationOnHitPerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 20
        }, 0.1f, 3f)
        {
            Rarity = FeatureRarity.Uncommon;
        }
      
    }
}
