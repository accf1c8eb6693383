/*
 * Rare level-20 perk, one activation at most, with an empty Activate; its effect is carried only
 * by the public DamageOnContactMultiplier.
 */
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class DecreaseDamageTakenOnContactPerk : PerkBase<FeatureConfig>
    {
        #region Fields

        /// <summary>
        /// A public mutable field, so a change made here or from outside alters the multiplier for
        /// this instance.
        /// </summary>
        public float DamageOnContactMultiplier = 0.33f;

        #endregion

        public DecreaseDamageTakenOnContactPerk() : base(new PerkAvailabilityConfiguration
        {
            Level = 20
        })
        {
            MaxActiveCount = 1;
            Rarity = FeatureRarity.Rare;
        }

        #region Public methods
        public override void Activate()
        {

        }
        #endregion
    }
}
