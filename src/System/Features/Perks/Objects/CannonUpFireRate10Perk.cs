/*
 * Common level-0 cannon perk, one activation at most, offered on initial selection; it passes 0
 * first and 0.1 second, where CannonUpDamage10Perk passes only 0.1.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class CannonUpFireRate10Perk : CannonPerk
    {
        #region Constructors

        public CannonUpFireRate10Perk() : base(new PerkAvailabilityConfiguration
        {
            Level = 0
        }, 0f, 0.1f)
        {
            Rarity = FeatureRarity.Common;
            MaxActiveCount = 1;
            IncludeOnInitialSelection = true;
        }

        #endregion
    }
}
