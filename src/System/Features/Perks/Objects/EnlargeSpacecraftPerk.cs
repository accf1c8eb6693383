/*
 * Uncommon level-25 spacecraft scaling perk, offered on initial selection, passing 1 to
 * SpacecraftScalingPerk with a cap of three activations.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class EnlargeSpacecraftPerk : SpacecraftScalingPerk
    {
        #region Constructors

        public EnlargeSpacecraftPerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 25
        }, 1)
        {
            MaxActiveCount = 3;
            Rarity = FeatureRarity.Uncommon;
            IncludeOnInitialSelection = true;
        }

        #endregion
    }
}
