/*
 * Common level-0 health-to-damage perk, one activation at most, passing 0.2 and 0.3 to
 * SpacecraftHealthToDamagePerk.
 */
using Assets.Scripts.System.Features.Perks.Observable;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class SpacecraftIfHealth10DamageTo30Perk : SpacecraftHealthToDamagePerk
    {
        public SpacecraftIfHealth10DamageTo30Perk() : base(new PerkAvailabilityConfiguration
        {
            Level = 0,
        }, 0.2f, 0.3f)
        {
            Rarity = FeatureRarity.Common;
            MaxActiveCount = 1;
        }
    }
}
