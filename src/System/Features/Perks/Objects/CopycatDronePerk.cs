/*
 * Epic drone perk at level 30 whose drone mirrors the player's spacecraft weapons. Activate copies
 * the player's original weapon slots into the drone's arsenal before the base activation runs, and
 * GetWeapon reports every weapon in the player's arsenal.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Features.Perks.OneTime;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Modules;
using Weapon = Assets.Scripts.System.Models.Weapons.Weapon;

namespace Assets.Scripts.System.Features.Perks.Objects
{
    public class CopycatDronePerk : DronePerk
    {
        public CopycatDronePerk() : base(new PerkAvailabilityConfiguration {Level = 30},
            new Models.Spacecraft.Spacecraft {Name = "CopycatDrone", Type = Models.SpacecraftType.CopycatDrone}, Models.WeaponType.Cannon)
        {
            Rarity = FeatureRarity.Epic;
        }

        #region Properties

        [Inject]
        public PlayerController PlayerController { get; set; }

        #endregion
        #region Public methods

        public override void Activate()
        {
            // Runs before base.Activate so the drone already carries the copied slots when the
            // base activation proceeds; slots whose IsOriginal is false are left out.
            Drone.Arsenal.CopyFrom(PlayerController.Spacecraft.Arsenal.Where(ws => ws.IsOriginal));

            base.Activate();
        }
        #endregion
        #region Protected methods

        protected override IEnumerable<Weapon> GetWeapon()
        {
            // Takes all slots, not just the original ones, and ToList fixes the result to the
            // arsenal's contents at call time.
            return PlayerController.Spacecraft.Arsenal.Select(weaponSlot => weaponSlot.Weapon).ToList();
        }

        #endregion
    }
}
