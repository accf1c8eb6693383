/*
 * Queries weapon lists for lasers or for a type and subtype, and fills in defaults on a weapon in
 * place. The Ensure methods change the passed weapon only when its value is out of range, so
 * calling them twice has no further effect.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Weapons;

namespace Assets.Scripts.System.Helpers
{
    public static class WeaponHelpers
    {
        /// <summary>
        /// Used when a spreading weapon has no cone set.
        /// </summary>
        public const float DefaultConeAngle = 20f;

        /// <summary>
        /// Used when a shotgun fires fewer than two projectiles.
        /// </summary>
        public const int DefaultProjectilesCount = 3;

        /// <summary>
        /// Spraying weapons (flame, vomit, nitro) pass through what they hit unless set otherwise.
        /// </summary>
        public static bool IsNativeNonDestructiveType(Weapon weapon)
        {
            return weapon.SubType == WeaponSubType.Flame
                   || weapon.SubType == WeaponSubType.Vomit
                   || weapon.SubType == WeaponSubType.Nitro;
        }

        public static bool HasLasers(IEnumerable<WeaponSlot> arsenal)
        {
            // A null arsenal gives false, and slots without a weapon are skipped.
            return arsenal != null && arsenal.Any(ws => ws.Weapon != null && ws.Weapon.Type == WeaponType.Laser);
        }

        public static bool HasLasers(IEnumerable<Weapon> weapons)
        {
            return weapons != null && weapons.Any(w => w != null && w.Type == WeaponType.Laser);
        }

        public static List<Weapon> GetAllLasers(IEnumerable<Weapon> weapons)
        {
            // Weapons must not be null here, since Where throws on a null source; null entries are
            // skipped.
            return weapons.Where(w => w != null && w.Type == WeaponType.Laser).ToList();
        }

        public static void EnsureMultipleProjectiles(Weapon weapon)
        {
            // A count of 0 or 1 becomes 3, while 2 or more stays, e.g. 5 stays 5.
            if (weapon.ProjectilesCount < 2) weapon.ProjectilesCount = DefaultProjectilesCount;
        }

        public static void EnsureConeAngle(Weapon weapon)
        {
            // Zero or negative angles become 20; any positive angle is kept.
            if (weapon.ConeAngle <= 0f) weapon.ConeAngle = DefaultConeAngle;
        }

        public static Loadout AsLoadout(this IEnumerable<Weapon> weapons)
        {
            return new Loadout(weapons);
        }

        public static bool HasWeaponOfTypeAndSubtype(this IEnumerable<SpacecraftWeapon> weapons, WeaponType type, WeaponSubType subType)
        {
            // A null list gives false; type and subtype must both match on the same weapon.
            return weapons != null && weapons.Any(w => w.Type == type && w.SubType == subType);
        }
    }
}
