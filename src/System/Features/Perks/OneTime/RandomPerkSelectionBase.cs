using System.Linq;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Configs;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Features.Perks.OneTime
{
    /// <summary>
    /// Each pick grants random perks that can still be picked: one more per tier (bronze 0 gives
    /// one, silver 1 two, gold 2 three). Every pick grants once.
    /// </summary>
    public abstract class RandomPerkSelectionBase : OneTimePerk<FeatureConfig>
    {
        private readonly int _tier;
        private int _grantedCount;

        protected RandomPerkSelectionBase(PerkAvailabilityConfiguration perkAvailabilityConfiguration, int tier)
            : base(perkAvailabilityConfiguration)
        {
            _tier = tier;
        }

        [Inject]
        public PerkController PerkController { get; set; }

        public override void Activate()
        {
            // A new run clears the counts; grants start over with them.
            if (_grantedCount > ActiveCount) _grantedCount = 0;

            for (; _grantedCount < ActiveCount; _grantedCount++)
            {
                var perks = PerkController.Perks
                    .Where(p => !(p is RandomPerkSelectionBase) && p.CanBePicked() && p.AvailabilityConfiguration.Level >= 0)
                    .Shuffle()
                    .Take(_tier + 1)
                    .ToList();

                foreach (var perk in perks)
                    PerkController.ActivatePerkWithLog(perk);
            }
        }
    }
}
