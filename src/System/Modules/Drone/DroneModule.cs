/*
 * Spawns drones around its own game object from the inherited ModelList. Reset splits the models
 * into normal and copycat drones and then calls Spawn. Spawn places Multiplier copies of each
 * model at even angles around a circle. Each spawned drone is a clone of its model, has damage and
 * fire-rate adjustments applied by drone type, and is handed to SpawnController. The returned
 * views go into ViewList, which RuntimeReset uses to destroy and respawn them. UpdateCopycatDrones
 * re-copies a given spacecraft's arsenal into the live copycat drones.
 */
using System.Collections.Generic;
using Assets.Scripts.Scenes.Levels.Views;
using Assets.Scripts.System.Controllers;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Modules.Weapons;
using System.Linq;
using Assets.Scripts.System.Features.Perks;
using Assets.Scripts.System.Helpers;
using UnityEngine;
using static Assets.Scripts.System.Models.SpacecraftType;

namespace Assets.Scripts.System.Modules.Drone
{
    public class DroneModule : SpawningModuleBase<Spacecraft>
    {
        public int ProjectileMultiplier = 1;
        public int NumberOfProjectiles = 1;
        public int HealingMultiplier = 1;
        public int ProjectileRadialFactor;

        public List<SpacecraftView> ViewList;

        /// <summary>
        /// Indexed by model index (i / Multiplier) for both normal and copycat drones. It needs at
        /// least as many entries as the larger of the two model lists, or the indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public List<DroneFiringConfiguration> DroneFiringConfigurationList = new List<DroneFiringConfiguration>();
        public int DamageMultipliers;

        private List<Spacecraft> _normalDrones;
        private List<Spacecraft> _copycatDrones;

        [Inject]
        public SpawnController SpawnController { get; set; }

        protected override void Start()
        {
            base.Start();
            // ViewList must exist before Reset, because Spawn adds every view to it.
            ViewList = new List<SpacecraftView>();
            Reset();
        }

        public void Reset()
        {
            // With no models, the drone lists keep their previous contents (null on the first
            // call) and nothing spawns.
            if (ModelList.Count <= 0) return;
            _normalDrones = new List<Spacecraft>();
            _normalDrones.AddRange(ModelList.Where(s => !(s.Type == CopycatDrone)));

            _copycatDrones = new List<Spacecraft>();
            _copycatDrones.AddRange(ModelList.Where(s => s.Type == CopycatDrone));
            Spawn();
        }

        public override void Spawn()
        {
            // Relies on Reset having built _normalDrones and _copycatDrones first.
            if (ModelList.Count <= 0) return;
            SpawnNormalDrones();

            SpawnCopycatDrones();
        }

        public void RuntimeReset()
        {
            // ViewList is null until Start has run.
            if (ViewList == null) return;

            foreach (var v in ViewList)
            {
                // Unity destroys the objects at the end of the frame. The list is cleared at once,
                // and Reset then respawns from the current ModelList.
                Destroy(v.gameObject);
            }
            ViewList.Clear();
            Reset();
        }

        private void SpawnNormalDrones()
        {
            // Homing drones are left out of the spacing count but still take the next angle. For
            // example, with 3 normal drones (1 homing) and Multiplier 2: offSet = 360 / (2 * 2) =
            // 90, the loop runs 6 times, and the angles are 0, 90, 180, 270, 360, 450.
            var homingCount = _normalDrones.Count(d => d.Type == HomingDrone);
            var offSet = 360f / ((_normalDrones.Count - homingCount) * Multiplier);
            // If every normal drone is homing, the float division by zero gives +infinity.
            // Resetting it to 0 puts them all at angle 0.
            if (offSet == float.PositiveInfinity) offSet = 0;
            var j = 0;
            for (int i = 0; i < _normalDrones.Count * Multiplier; i++)
            {
                // Flooring i / Multiplier maps each run of Multiplier copies to one model. With
                // Multiplier 2, i = 0 and 1 use model 0, and i = 2 and 3 use model 1.
                var view = SpawnDrone(_normalDrones[Mathf.FloorToInt(i * 1f / Multiplier)], DroneFiringConfigurationList[Mathf.FloorToInt(i * 1f / Multiplier)], offSet * j);
                ViewList.Add(view);
                j++;
            }
        }

        /// <summary>
        /// The model is cloned before any adjustment, so the adjustments change only the spawned
        /// copy and not the entry in ModelList.
        /// </summary>
        public SpacecraftView SpawnDrone(Spacecraft drone, DroneFiringConfiguration fireConfig, float angle)
        {
            var radial = GetRadialMultipliers(drone.Type);
            var projectileCount = GetProjectileMultipliers(drone.Type);

            var spacecraft = Cloner.Clone(drone);
            ApplyDamageMultipliers(spacecraft);
            ApplyFireRateMultipliers(spacecraft);

            return SpawnController.SpawnDrone(spacecraft, gameObject, angle, fireConfig, projectileCount, radial, HealingMultiplier, 1f);
        }

        private void SpawnCopycatDrones()
        {
            // With no copycats this is infinite, but the loop then never runs. The +90 below
            // shifts every copycat a quarter turn from the normal drones' start.
            var offSet = 360f / (_copycatDrones.Count * Multiplier);
            for (var i = 0; i < _copycatDrones.Count * Multiplier; i++)
            {
                var drone = _copycatDrones[Mathf.FloorToInt(i * 1f / Multiplier)];
                var spacecraft = Cloner.Clone(drone);
                var angle = offSet * i + 90;
                var radial = GetRadialMultipliers(drone.Type);
                var projectileCount = GetProjectileMultipliers(drone.Type);
                // The clone's arsenal is filled from the model's arsenal before the damage and
                // fire-rate adjustments are applied to it.
                spacecraft.Arsenal.CopyFrom(drone.Arsenal);
                ApplyDamageMultipliers(spacecraft);
                ApplyFireRateMultipliers(spacecraft);
                PerkHelpers.IncreaseSpacecraftScale(spacecraft, .5f, -1, 0f);

                var view = SpawnController.SpawnDrone(spacecraft, gameObject, angle, DroneFiringConfigurationList[Mathf.FloorToInt(i * 1f / Multiplier)], projectileCount, radial, HealingMultiplier, 2f);
                ViewList.Add(view);
            }
        }

        /// <summary>
        /// Only views whose spacecraft is a CopycatDrone are updated. The adjustments are reapplied
        /// after each copy because the arsenal now comes from s. GetComponent returns null if the
        /// view has no WeaponsModuleView, which would throw here.
        /// </summary>
        public void UpdateCopycatDrones(Spacecraft s)
        {
            var copycats = ViewList.Where(v => v.Spacecraft.Type == CopycatDrone);
            foreach (var copyCat in copycats)
            {
                var spacecraft = copyCat.Spacecraft;
                spacecraft.Arsenal.CopyFrom(s.Arsenal);
                ApplyDamageMultipliers(spacecraft);
                ApplyFireRateMultipliers(spacecraft);
                copyCat.GetComponent<WeaponsModuleView>().DisableAllLasers();
            }

        }

        /// <summary>
        /// Only copycat drones get the fire-rate change; every other type is returned unchanged.
        /// </summary>
        private void ApplyFireRateMultipliers(Spacecraft spacecraft)
        {
            var type = spacecraft.Type;
            if (type != CopycatDrone) return;
            PerkHelpers.DecreaseFirerate(spacecraft, 0.66f, 1);
        }

        /// <summary>
        /// Only flamethrower and vomit drones get extra damage, scaled by DamageMultipliers; every
        /// other type is untouched.
        /// </summary>
        private void ApplyDamageMultipliers(Spacecraft spacecraft)
        {
            var type = spacecraft.Type;
            switch (type)
            {
                case FlamethrowerDrone:
                case VomitDrone:
                    PerkHelpers.IncreaseDroneDamage(spacecraft, 0.75f, DamageMultipliers);
                    break;
            }
        }

        /// <summary>
        /// Flamethrower and vomit drones get no radial factor and ignore ProjectileMultiplier. For
        /// example, with ProjectileMultiplier 2 and NumberOfProjectiles 3, other drones fire 6
        /// projectiles and these fire 3.
        /// </summary>
        private int GetRadialMultipliers(SpacecraftType type)
        {
            switch (type)
            {
                case FlamethrowerDrone:
                case VomitDrone:
                    return 0;
                default:
                    return ProjectileRadialFactor;
            }
        }

        private int GetProjectileMultipliers(SpacecraftType type)
        {
            switch (type)
            {
                case FlamethrowerDrone:
                case VomitDrone:
                    return NumberOfProjectiles;
                default:
                    return ProjectileMultiplier * NumberOfProjectiles;
            }
        }
    }
}
