using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Pathing;
using Newtonsoft.Json;
using UnityEngine;

namespace Assets.Scripts.System.Models
{
    /// <summary>
    /// How a ship behaves as an enemy: its kind, its weapons, how it turns (Rotation) and moves, and the
    /// behaviours of carriers, turrets, attracters and ramming ships. The path and the spawn
    /// point are set at run time for each spawn and are not copied with the ship.
    /// </summary>
    public class EnemyConfiguration
    {
        public EnemyModel Model { get; set; }
        public EnemySubModel SubModel { get; set; }
        public float RotationDegrees { get; set; }
        public SpacecraftWeapon[] Weapons { get; set; }
        public CarrierBehaviour Carrier { get; set; }
        public TurretBehaviour Turret { get; set; }
        public RotationBehaviour Rotation { get; set; }
        public AttractionBehaviour Attraction { get; set; }
        public DamageOnContactBehaviour DamageOnContact { get; set; }

        /// <summary>
        /// Sceneries this enemy never appears in.
        /// </summary>
        public SceneryType[] ForbiddenSceneries { get; set; }

        [JsonIgnore]
        public Path Path { get; set; }

        [JsonIgnore]
        public Vector3 Point { get; set; }

        /// <summary>
        /// The ship's turn as it spawns: RotationDegrees about z (a ship faces up unturned, 90 faces left).
        /// </summary>
        [JsonIgnore]
        public Quaternion Quaternion
        {
            get { return Quaternion.Euler(0, 0, RotationDegrees); }
            set { RotationDegrees = value.eulerAngles.z; }
        }

        /// <summary>
        /// The direction a ship of a line formation faces across its line.
        /// </summary>
        [JsonIgnore]
        public Vector2 PerpendicularTo { get; set; }
    }
}
