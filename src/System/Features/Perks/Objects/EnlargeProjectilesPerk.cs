/*
 * Uncommon level-25 projectile scaling perk, offered on initial selection, passing 1 to
 * ProjectileScalingPerk and allowing up to six activations.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class EnlargeProjectilesPerk : ProjectileScalingPerk
    {
        #region Constructors 

        public EnlargeProjectilesPerk() : base(new PerkAvailabilityConfiguration
        {
                    Level = 25
            }, 1)
        {
            MaxActiveCount = 6;
            Rarity = FeatureRarity.Uncommon;
            IncludeOnInitialSelection = true;
        }

        #endregion
    }
}
