/*
 * Uncommon level-0 loadout combo for WeaponType.Missile with 0.15 and 0.15, the same numbers as
 * the cannon combo.
 */
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class LoadoutMissileComboUpFireRate15Damage15Perk : SpacecraftLoadoutComboPerk
    {
        public LoadoutMissileComboUpFireRate15Damage15Perk() : base(new PerkAvailabilityConfiguration
        {
            Level = 0
        }, WeaponType.Missile, 0.15f, 0.15f)
        {
            Rarity = FeatureRarity.Uncommon;
        }

    }
}
