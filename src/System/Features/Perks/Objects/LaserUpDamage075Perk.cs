/*
 * Uncommon level-20 laser perk offered on initial selection, passing 0.075 to LaserPerk; no
 * MaxActiveCount is set here.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class LaserUpDamage075Perk : LaserPerk
    {
        public LaserUpDamage075Perk() : base(new PerkAvailabilityConfiguration
        {
                Level = 20
            }, 0.075f)
        {
            Rarity = FeatureRarity.Uncommon;
            IncludeOnInitialSelection = true;
        }
    }
}
