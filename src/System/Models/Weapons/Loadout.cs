using System.Collections.Generic;

namespace Assets.Scripts.System.Models.Weapons
{
    /// <summary>
    /// The weapons a ship fires, one for each slot it fires from.
    /// </summary>
    public class Loadout : List<Weapon>
    {
        public Loadout()
        {
        }

        public Loadout(IEnumerable<Weapon> weapons) : base(weapons)
        {
        }

        public Loadout(Weapon weapon) : this(weapon, 1)
        {
        }

        /// <summary>
        /// The same weapon instance count times, so all the slots share it.
        /// </summary>
        public Loadout(Weapon weapon, int count)
        {
            for (var i = 0; i < count; i++)
            {
                Add(weapon);
            }
        }
    }
}
