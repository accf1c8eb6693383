/*
 * Sets up the buggy-shield-after-hit base at level 0 with the values 0.125f and 0.75f, as a Common
 * perk with CanBeUsedOnEndless turned off.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class BuggyShieldOnHitPerk : SpawnBuggyShieldAfterHitPerkBase
    {
        public BuggyShieldOnHitPerk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 0,
            },
            0.125f, .75f)
        {
            Rarity = FeatureRarity.Common;
            CanBeUsedOnEndless = false;
        }
    }
}
