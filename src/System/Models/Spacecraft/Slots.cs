using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.System.Models.Spacecraft
{
    /// <summary>
    /// The weapon mounts of a ship.
    /// </summary>
    public class Slots : List<Slot>
    {
        public Slots()
        {
        }

        public Slots(IEnumerable<Slot> slots) : base(slots)
        {
        }

        /// <summary>
        /// Spreads count slots evenly along the arch, from the start angle to the end angle, each
        /// one facing outwards (its rotation is its angle on the arch).
        /// </summary>
        public Slots(Arch arch, int count)
        {
            var start = arch.AnglesInterval.Start;
            var step = count > 1 ? arch.AnglesInterval.Difference / (count - 1) : 0f;
            for (var i = 0; i < count; i++)
            {
                var angle = start + step * i;
                var radians = angle * Mathf.Deg2Rad;
                Add(new Slot
                {
                    X = arch.Center.x + arch.Radius * Mathf.Cos(radians),
                    Y = arch.Center.y + arch.Radius * Mathf.Sin(radians),
                    Rotation = Mathf.RoundToInt(angle)
                });
            }
        }
    }
}
