using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using UnityEngine;

namespace Assets.Scripts.System.Modules.Weapons
{
    /// <summary>
    /// A HoberMallow spawner: each Configure queues a loadout on the slots with its own rotation,
    /// and FireOnce fires everything queued, once, and empties the queue.
    /// </summary>
    public class HoberMallowGenericSpawnerWeaponsModuleView : BossWeaponModuleView
    {
        private readonly List<WeaponFiringInfo> _queued = new List<WeaponFiringInfo>();

        public void Configure(Slots slots, Loadout loadout, Quaternion rotation)
        {
            var slotList = slots.ToList();
            var weapons = loadout.ToList();
            // Every weapon fires from a slot; with fewer slots the last one is reused.
            var firingSlots = weapons.Select((w, i) => slotList[Mathf.Min(i, slotList.Count - 1)]).ToList();
            _queued.Add(new WeaponFiringInfo(firingSlots, weapons, rotation, new Interval(0), 0f, new Interval(0)));
        }

        /// <summary>
        /// Fires the queued patterns; delay is the pause in seconds between two projectiles of a
        /// pattern.
        /// </summary>
        public void FireOnce(int delay)
        {
            foreach (var info in _queued)
            {
                info.Delay = delay;
                FireSimple(info);
            }
            _queued.Clear();
        }
    }
}
