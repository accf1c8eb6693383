using Assets.Scripts.System.Models.Weapons;
using UnityEngine;

namespace Assets.Scripts.System.Factories.Weapons.Patterns
{
    /// <summary>
    /// A burst of projectiles fired at once: for each one its weapon, its rotation and the
    /// distance from the firing point at which it appears.
    /// </summary>
    public class ProjectilePattern
    {
        public ProjectilePattern(int numberOfProjectiles)
        {
            NumberOfProjectiles = numberOfProjectiles;
            Weapons = new Weapon[numberOfProjectiles];
            Rotations = new Quaternion[numberOfProjectiles];
            FiringPointOffsets = new float[numberOfProjectiles];
        }

        public int NumberOfProjectiles { get; private set; }
        public Weapon[] Weapons { get; private set; }
        public Quaternion[] Rotations { get; private set; }
        public float[] FiringPointOffsets { get; private set; }
    }
}
