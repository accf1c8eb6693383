/*
 * Rare level-40 loadout combo for WeaponType.Laser, passing 0 first and 0.15 second to
 * SpacecraftLoadoutComboPerk.
 */
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class LoadoutLaserComboUpDamage15Perk : SpacecraftLoadoutComboPerk
    {
        public LoadoutLaserComboUpDamage15Perk() : base(new PerkAvailabilityConfiguration
        {
            Level = 40
        }, WeaponType.Laser, 0f, 0.15f)
        {
            Rarity = FeatureRarity.Rare;
        }
    }
}
