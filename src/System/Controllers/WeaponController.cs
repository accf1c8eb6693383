using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.IOToolkit.Storage;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using UnityEngine;

namespace Assets.Scripts.System.Controllers
{
    /// <summary>
    /// The weapon catalogue: weapons by name, type and RAM. Every weapon it hands out is a new
    /// copy, so changes to it never reach the catalogue. A weapon's RAM is its cost: a ship can
    /// carry weapons up to its own RAM.
    /// </summary>
    public class WeaponController
    {
        [Inject]
        public IDataStorage<Weapon[]> Data { get; set; }

        private List<Weapon> _weapons;

        /// <summary>
        /// Read from the storage on first use.
        /// </summary>
        private List<Weapon> Weapons
        {
            get { return _weapons ?? (_weapons = Data.LoadAll().SelectMany(w => w).ToList()); }
        }

        public Weapon GetNewWeapon(string name)
        {
            var weapon = Weapons.FirstOrDefault(w => w.Name == name);
            if (weapon == null)
            {
                Debug.LogError("No weapon is named " + name);
                return null;
            }
            return Weapon.Clone(weapon);
        }

        public IEnumerable<Weapon> GetAllWeapons()
        {
            return Weapons.Select(Weapon.Clone).ToList();
        }

        /// <summary>
        /// The weapons a player may choose: all but the unique ones.
        /// </summary>
        public IEnumerable<Weapon> GetAllSelectableWeapons()
        {
            return Weapons.Where(w => !w.Unique).Select(Weapon.Clone).ToList();
        }

        /// <summary>
        /// Selectable weapons whose RAM is at most maxRam.
        /// </summary>
        public IEnumerable<Weapon> GetWeapons(float maxRam)
        {
            return Weapons.Where(w => !w.Unique && w.Ram <= maxRam).Select(Weapon.Clone).ToList();
        }

        public Weapon GetWeapon(WeaponType type, float maxRam)
        {
            return GetBestWeapon(type, maxRam, null, true);
        }

        /// <summary>
        /// The weapon of the type with the most RAM within maxRam; when none fits, the one with the
        /// least RAM.
        /// </summary>
        public Weapon GetBestWeapon(WeaponType type, float maxRam, WeaponSubType? subType = null, bool selectableOnly = true)
        {
            var candidates = GetCandidates(type, subType, selectableOnly).OrderBy(w => w.Ram).ToList();
            var weapon = candidates.LastOrDefault(w => w.Ram <= maxRam) ?? candidates.FirstOrDefault();
            return weapon == null ? null : Weapon.Clone(weapon);
        }

        /// <summary>
        /// The weapon of the type with the least RAM (within maxRam when one fits).
        /// </summary>
        public Weapon GetWorstWeapon(WeaponType type, float maxRam, WeaponSubType? subType = null, bool selectableOnly = true)
        {
            var candidates = GetCandidates(type, subType, selectableOnly).OrderBy(w => w.Ram).ToList();
            var weapon = candidates.FirstOrDefault(w => w.Ram <= maxRam) ?? candidates.FirstOrDefault();
            return weapon == null ? null : Weapon.Clone(weapon);
        }

        /// <summary>
        /// The best weapon within maxRam, able to fire at once.
        /// </summary>
        public Weapon GetReadyToFireWeapon(WeaponType type, float maxRam, WeaponSubType? subType = null, bool selectableOnly = true)
        {
            var weapon = GetBestWeapon(type, maxRam, subType, selectableOnly);
            if (weapon != null)
            {
                weapon.NextFireTime = 0f;
            }
            return weapon;
        }

        /// <summary>
        /// Arms an enemy with the weapons its configuration asks for (so many of a type and sub
        /// type), each the best its RAM allows, the RAM being shared evenly between them. With no
        /// weapons configured, every slot gets a cannon. A turret carries the weapons it names.
        /// </summary>
        public void ApplyAutoLoadout(Spacecraft spacecraft)
        {
            if (spacecraft.Loadout == null)
            {
                spacecraft.Loadout = new Loadout();
            }
            spacecraft.Loadout.Clear();

            var turret = spacecraft.EnemyConfiguration == null ? null : spacecraft.EnemyConfiguration.Turret;
            if (turret != null && turret.TurretWeapons != null)
            {
                spacecraft.Loadout.AddRange(turret.TurretWeapons.SelectMany(w => Enumerable.Repeat(w.WeaponName, w.Count)).Select(GetNewWeapon));
                return;
            }

            var wanted = spacecraft.EnemyConfiguration == null || spacecraft.EnemyConfiguration.Weapons == null
                ? new List<KeyValuePair<WeaponType, WeaponSubType?>>()
                : spacecraft.EnemyConfiguration.Weapons
                            .SelectMany(w => Enumerable.Repeat(new KeyValuePair<WeaponType, WeaponSubType?>(w.Type, w.SubType), w.Count))
                            .ToList();

            if (wanted.Count == 0)
            {
                var slots = spacecraft.Slots == null ? 0 : spacecraft.Slots.Count;
                wanted = Enumerable.Repeat(new KeyValuePair<WeaponType, WeaponSubType?>(WeaponType.Cannon, null), Mathf.Max(1, slots)).ToList();
            }

            var ramPerWeapon = spacecraft.Ram / wanted.Count;
            foreach (var kind in wanted)
            {
                var weapon = GetBestWeapon(kind.Key, ramPerWeapon, kind.Value, false);
                if (weapon != null)
                {
                    spacecraft.Loadout.Add(weapon);
                }
            }
        }

        private IEnumerable<Weapon> GetCandidates(WeaponType type, WeaponSubType? subType, bool selectableOnly)
        {
            return Weapons.Where(w => w.Type == type &&
                                      (subType == null || w.SubType == subType.Value) &&
                                      (!selectableOnly || !w.Unique));
        }
    }
}
