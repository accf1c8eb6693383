/*
 * Adds a drone from level 20, built from a spacecraft model named "VomitDrone" of type VomitDrone
 * with the Cannon weapon type, and arms it with the vomit weapon.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Weapons;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class VomitDronePerk : DronePerk
    {
        public VomitDronePerk() : base(new PerkAvailabilityConfiguration {Level = 20},
            new Models.Spacecraft.Spacecraft {Name = "VomitDrone", Type = Models.SpacecraftType.VomitDrone}, Models.WeaponType.Cannon)
        {
            Rarity = FeatureRarity.Rare;
        }

        protected override IEnumerable<Weapon> GetWeapon()
        {
            // Returns a single weapon, looked up by the enum name of PerkWeapons.Vomit.
            return new[] {WeaponController.GetNewWeapon(PerkWeapons.Vomit.ToString())};
        }
    }
}
