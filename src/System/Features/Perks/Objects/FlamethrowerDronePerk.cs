/*
 * Rare level-20 drone perk that names its drone FlamethrowerDrone and supplies it with a single
 * weapon.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Weapons;
using Weapon = Assets.Scripts.System.Models.Weapons.Weapon;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class FlamethrowerDronePerk : DronePerk
    {
        public FlamethrowerDronePerk() : base(new PerkAvailabilityConfiguration {Level = 20},
            new Models.Spacecraft.Spacecraft {Name = "FlamethrowerDrone", Type = Models.SpacecraftType.FlamethrowerDrone}, Models.WeaponType.Cannon)
        {
            Rarity = FeatureRarity.Rare;
        }

        /// <summary>
        /// Returns a one-element array holding a weapon that WeaponController.GetNewWeapon creates
        /// from the name of PerkWeapons.Flamethrower.
        /// </summary>
        protected override IEnumerable<Weapon> GetWeapon()
        {
            return new[]
            {
                WeaponController.GetNewWeapon(PerkWeapons.Flamethrower.ToString()),
            };
        }
    }
}
