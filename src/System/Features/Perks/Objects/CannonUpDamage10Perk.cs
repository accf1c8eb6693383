/*
 * Common cannon perk at level 0, one activation at most, offered on initial selection, passing 0.1
 * as its only numeric argument to CannonPerk.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class CannonUpDamage10Perk : CannonPerk
    {
        #region Constructors

        public CannonUpDamage10Perk() : base(new PerkAvailabilityConfiguration { Level = 0 }, 0.1f)
        {
            Rarity = FeatureRarity.Common;
            MaxActiveCount = 1;
            IncludeOnInitialSelection = true;
        }

        #endregion
    }
}
