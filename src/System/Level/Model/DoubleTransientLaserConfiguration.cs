/*
 * Formation settings with arrays of starting points and rotations, plus a speed and a laser
 * damage, added to FormationConfiguration.
 */
using UnityEngine;

namespace Assets.Scripts.System.Level.Model
{
    public class DoubleTransientLaserConfiguration : FormationConfiguration
    {
        public Vector2[] StartingPoint { get; set; }

        public int[] Rotations { get; set; }

        public float Speed { get; set; }
        public float LaserDamage { get; set; }
    }
}
