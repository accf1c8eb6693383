using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Perks.Objects;
using Assets.Scripts.System.Features.Perks.Observable;
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks
{
    /// <summary>
    /// Reads, from the active perks, the values that other parts of the game scale by: contact
    /// damage, consumable points, extra Ram and merchant offers.
    /// </summary>
    public class PerkContainer
    {
        [Inject]
        public PerkController PerkController { get; set; }

        public float PlayerDamageOnContactMultipliers
        {
            get
            {
                return Active<DecreaseDamageTakenOnContactPerk>()
                    .Aggregate(1f, (m, p) => m * p.DamageOnContactMultiplier);
            }
        }

        public float EnemyDamageOnContactMultipliers
        {
            get
            {
                return Active<IncreaseDamageGivenOnContactPerk>()
                    .Aggregate(1f, (m, p) => m * p.DamageOnContactMultiplier);
            }
        }

        /// <summary>
        /// Share added to the points a consumable gets: 0.15 gives 15% more.
        /// </summary>
        public float GetConsumablePointsIncreaseMultiplier
        {
            get
            {
                return Active<IncreaseConsumablePointsPerkBase>().Sum(p => p.Multiplier * p.ActiveCount)
                       + Active<SpacecraftHealthHigherThanToConsumablePointsPerkBase>().Where(p => p.IsActive).Sum(p => p.Multiplier * p.ActiveCount)
                       + Active<SpacecraftHealthLowerThanToConsumablePointsPerkBase>().Where(p => p.IsActive).Sum(p => p.Multiplier * p.ActiveCount);
            }
        }

        public int RamAddition
        {
            get
            {
                return Active<FactoryBoostRamPerk>().Sum(p => p.GetRamIncrement())
                       + Active<ConsumableUsageToRamPerk>().Sum(p => p.GetRam());
            }
        }

        public int WeaponsOnMerchantIncrement
        {
            get { return Active<MerchantMoreWeaponsPerk>().Sum(p => p.ActiveCount); }
        }

        /// <summary>
        /// No perk of the game raises the next three; they stay at zero.
        /// </summary>
        public int GraphReconPerkActiveCount
        {
            get { return 0; }
        }

        public int PerkCountIncrement
        {
            get { return 0; }
        }

        public int GetMerchantRamIncrement
        {
            get { return 0; }
        }

        private IEnumerable<TPerk> Active<TPerk>() where TPerk : IPerk
        {
            return PerkController.ActivePerks.OfType<TPerk>();
        }
    }
}
