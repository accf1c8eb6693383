/*
 * Epic merchant giveaway passing 0.07 to MerchantGiveawayBase, with PerkHelpers.NoLevel as its
 * level and MaxActiveCount -1.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class MerchantGiveaway : MerchantGiveawayBase
    {
        public MerchantGiveaway() : base(0.07f, new PerkAvailabilityConfiguration
        {
            Level = PerkHelpers.NoLevel
        })
        {
            MaxActiveCount = -1;
            Rarity = FeatureRarity.Epic;
        }
    }
}
