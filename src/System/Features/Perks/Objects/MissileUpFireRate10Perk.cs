/*
 * Common level-0 missile perk offered on initial selection, one activation at most, passing 0.1
 * first and 0 second to MissilePerk, the reverse of MissileUpDamage10Perk.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class MissileUpFireRate10Perk : MissilePerk
    {
        #region Constructors

        public MissileUpFireRate10Perk() : base(new PerkAvailabilityConfiguration { Level = 0 }, 0.1f, 0f)
        {
            Rarity = FeatureRarity.Common;
            MaxActiveCount = 1;
            IncludeOnInitialSelection = true;
        }

        #endregion
    }
}
