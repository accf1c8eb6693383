/*
 * Uncommon level-0 perk, up to two activations, excluded from endless mode; Activate is empty, so
 * activating it changes nothing inside this class.
 */
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class MerchantMoreWeaponsPerk : OneTimePerk<SpacecraftFeatureConfig>
    {
        public MerchantMoreWeaponsPerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 0
        })
        {
            MaxActiveCount = 2;
            Rarity = FeatureRarity.Uncommon;
            CanBeUsedOnEndless = false;

        }

        public override void Activate()
        {
        }
    }

}
