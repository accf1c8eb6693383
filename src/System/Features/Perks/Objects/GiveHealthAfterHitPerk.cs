/*
 * Internal, Rare level-40 variant of GiveHealthAfterHitPerkBase, offered on initial selection,
 * passing 0.08 and 0.1 to the base.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    internal class GiveHealthAfterHitPerk : GiveHealthAfterHitPerkBase
    {
        public GiveHealthAfterHitPerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 40
        }, 0.08f, 0.1f)
        {
            Rarity = FeatureRarity.Rare;
            IncludeOnInitialSelection = true;
        }
    }
}
