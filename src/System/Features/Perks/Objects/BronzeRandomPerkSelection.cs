/*
 * Defines an Uncommon random perk selection available at level 20, passing 0 as the base's second
 * argument.
 */
using Assets.Scripts.System.Features.Perks.OneTime;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class BronzeRandomPerkSelection : RandomPerkSelectionBase
    {
        public BronzeRandomPerkSelection() : base(new PerkAvailabilityConfiguration {Level = 20},0)
        {
            Rarity = FeatureRarity.Uncommon;
        }
    }
}
