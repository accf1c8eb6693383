using System.Collections.Generic;
using Assets.Scripts.Scenes.SpacecraftSelectionMenu.Model;

namespace Assets.Scripts.System.Models.Weapons
{
    /// <summary>
    /// The weapons a ship has mounted, each on its slot.
    /// </summary>
    public class Arsenal : List<WeaponSlot>
    {
        /// <summary>
        /// Replaces the content with copies of the other arsenal's entries: same slots, copied
        /// weapons, so changes to these weapons leave the other arsenal untouched.
        /// </summary>
        public void CopyFrom(IEnumerable<WeaponSlot> other)
        {
            var copies = new List<WeaponSlot>();
            foreach (var weaponSlot in other)
            {
                copies.Add(new WeaponSlot
                {
                    Slot = weaponSlot.Slot,
                    IsOriginal = weaponSlot.IsOriginal,
                    Weapon = Weapon.Clone(weaponSlot.Weapon)
                });
            }
            Clear();
            AddRange(copies);
        }
    }
}
