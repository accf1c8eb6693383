/*
 * Spawns Count enemies, each crossing the wide spawning area on its own random linear path. A
 * Simple model is swapped for LightAttracter. Paths whose end lies near the centre are stretched,
 * Vomiter ships get a level-scaled goo weapon, and an optional flag makes ships turn toward the
 * player. Each ship's speed, firing configuration and perpendicular come from the configuration
 * and from its path segment, and ships are released at SpawnInterval.
 */
using System.Linq;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public class SpacecraftsWithRandomLinearPathFormationBase : FormationFactoryBase<FormationConfiguration>
    {
        /// <summary>
        /// Set once in the constructor; when true, every ship rotates to look at the player.
        /// </summary>
        private readonly bool _lookAtPlayer;

        protected SpacecraftsWithRandomLinearPathFormationBase(int minLevel, bool lookAtPlayer = false) : base(minLevel)
        {
            _lookAtPlayer = lookAtPlayer;
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options,
            FormationAutoConfigOptions config)
        {
            // A configured Simple model spawns LightAttracter ships instead.
            var enemyModel = Configuration.EnemyModel != EnemyModel.Simple? Configuration.EnemyModel: EnemyModel.LightAttracter;
            var spacecrafts = GetSpacecrafts(options, 10 ,enemyModel , Configuration.EnemySubModel, Configuration.Count);

            foreach (var spacecraft in spacecrafts)
            {
                var path = new LinearRandomTransientPath(SpawningAreas.RandomWide);
                path.LookAtTarget = true;
                var start = path.StartingPoint;
                var end = path.Waypoints.First().Position;
                // The segment runs from start to the first waypoint and is used below to derive
                // the perpendicular.
                var segment = end - start;

                // HACK: make these guys pass through center
                if (Mathf.Abs(end.x) < 15f && Mathf.Abs(end.y) < 8f)
                {
                    // The single new waypoint is the old end scaled by 3, so an end at (4, 2)
                    // becomes (12, 6).
                    path.Waypoints.RemoveAll(_ => true);
                    path.Waypoints.Add(end * 3f, 0f);
                }

                if (Configuration.EnemySubModel == EnemySubModel.Vomiter)
                {
                    // This clears SetWeapons on the config object shared with the caller, and it
                    // stays cleared after this call.
                    config.SetWeapons = false;
                    var vomit = WeaponController.GetNewWeapon("SquidGoo");
                    // Range and cone grow with the level: at level 3 the range is 9 and the cone
                    // 30. From level 10 upward the cone stays at 100.
                    vomit.Projectile.Range = 3f * options.Level;
                    vomit.ConeAngle = Mathf.Min(10f * options.Level, 100f);
                    spacecraft.Loadout = new Loadout(vomit, 1);
                }

                if (_lookAtPlayer)
                {
                    spacecraft.EnemyConfiguration.Rotation = new RotationBehaviour {LookAtPlayer = true, AngularSpeed=120};
                }

                spacecraft.Speed = Configuration.TargetSpeed;
                // The segment rotated 90 degrees counterclockwise, so (3, 1) gives (-1, 3).
                spacecraft.EnemyConfiguration.PerpendicularTo = new Vector2(-segment.y, segment.x);
                spacecraft.EnemyConfiguration.Path = path;
                spacecraft.EnemyFiringConfiguration = Configuration.EnemyFiringConfiguration;
            }


            // The interval comes from the configuration, not from a fixed 0.
            return new SpawnAllAtOnceFormationSpawner(Configuration.SpawnInterval, spacecrafts.ToArray());
        }
    }
}
