/*
 * Common level-0 missile perk, one activation at most, offered on initial selection, passing 0
 * first and 0.1 second to MissilePerk.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class MissileUpDamage10Perk : MissilePerk
    {
        #region Constructors

        public MissileUpDamage10Perk() : base(new PerkAvailabilityConfiguration { Level = 0 }, 0f, 0.1f)
        {
            Rarity = FeatureRarity.Common;
            MaxActiveCount = 1;
            IncludeOnInitialSelection = true;
        }

        #endregion
    }
}
