/*
 * Sets up the shield-after-hit base from level 20 with 0.1f and 1.75f, as Rare, with
 * CanBeUsedOnEndless turned off.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class ShieldOnHitPerk : SpawnShieldAfterHitPerkBase
    {
        public ShieldOnHitPerk() : base(
            new PerkAvailabilityConfiguration
            {
                Level = 20,
            },
            0.1f, 1.75f)
        {
            Rarity = FeatureRarity.Rare;
            CanBeUsedOnEndless = false;
        }
    }
}
