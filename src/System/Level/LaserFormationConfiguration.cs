/*
 * Holds the settings LasersFormationBase reads to build a laser turret formation. The constructor
 * sets defaults that subclasses override through object initializers: health times 5, 1.5 s
 * between spawns, damage 1 and target speed 3.
 */
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Level.Model;
using UnityEngine;

namespace Assets.Scripts.System.Level
{
    public class LaserFormationConfiguration : FormationConfiguration
    {
        public LaserFormationConfiguration()
        {
            HealthMultiplier = 5;
            SpawnInterval = 1.5f;
            Damage = 1f;
            TargetSpeed = 3;
        }

        public int Rotation { get; set; }
        public Vector3 StartPoint { get; set; }
        /// <summary>
        /// Declares its own SpawnInterval, hiding FormationConfiguration.SpawnInterval. Code
        /// holding the object as FormationConfiguration therefore reads a separate value.
        /// </summary>
        public float SpawnInterval { get; set; }
        public int NumberOfTurrets { get; set; }
        public int HealthMultiplier { get; set; }
        public float Damage { get; set; }
        public string TurretName { get; set; }
        /// <summary>
        /// When true, LasersFormationBase gives turrets a vertical path instead of a horizontal
        /// one.
        /// </summary>
        public bool IsVertical { get; set; }
    }
}
