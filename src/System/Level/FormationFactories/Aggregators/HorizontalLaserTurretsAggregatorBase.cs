/*
 * Builds the laser turret formation on every CreateFormation call, ignoring the options passed in.
 * Each turret gets a horizontal path from the right spawn point's x at a height given as a share
 * of the world height, the configured speed, always-on firing, laser weapons at fixed damage and
 * no turret rotation. All turrets then go to one spawner with the configured gap.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Aggregators
{
    /// <summary>
    /// Quantity laser turrets cross the screen from the right at Speed, one every
    /// TimeBetweenSpawns seconds, their lasers always on and pointing away from the centre line.
    /// They take turns on three lanes, or a random height when RandomLanes is set.
    /// </summary>
    public abstract class HorizontalLaserTurretsAggregatorBase : FormationFactoryBase<HorizontalLaserTurretsConfiguration>
    {
        private const float LaserDamage = 1f;
        /// <summary>
        /// Heights as shares of the world height, used in turn by turret index.
        /// </summary>
        private static readonly float[] Lanes = { 0.5f, -0.5f, 0f };

        protected HorizontalLaserTurretsAggregatorBase(int minLevel, HorizontalLaserTurretsConfiguration configuration) : base(minLevel)
        {
            Configuration = configuration;
        }

        protected bool RandomLanes { get; set; }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            return CreateLaserTurrets();
        }

        protected IFormationSpawner CreateLaserTurrets()
        {
            var turrets = CreateNewSpacecraftsOf(TurretName.TurretLaser1.ToString(), Configuration.Quantity);
            for (var i = 0; i < turrets.Count; i++)
            {
                // With fixed lanes, i=0 gives 0.5, i=1 -0.5, i=2 0 and i=3 wraps to 0.5 again.
                var height = RandomLanes ? RandomHelpers.Range(-0.8f, 0.8f) : Lanes[i % Lanes.Length];
                var turret = turrets[i];
                turret.EnemyConfiguration.Path = new LinearHorizontalTransientPath(
                    new Vector2(ScreenHelpers.MiddleRightSpawnPoint.x, ScreenHelpers.WorldSize.y * height));
                turret.Speed = Configuration.Speed;
                // Turrets at or above the centre face 90 and those below face -90, so the lasers
                // point away from the middle; a height of exactly 0 counts as above.
                turret.EnemyConfiguration.RotationDegrees = height >= 0 ? 90 : -90;
                ApplyFiringConfigurationToTurrets(turret.EnemyConfiguration.Turret, FormationConfiguration.AlwaysFiringConfiguration);
                SetTurretWeaponsWithTargetDamage(turret.EnemyConfiguration.Turret, LaserDamage, WeaponType.Laser);
                // Zero angular speed keeps the turret at the rotation set above.
                turret.EnemyConfiguration.Turret.Rotation.AngularSpeed = 0;
            }

            return new SpawnAllAtOnceFormationSpawner(turrets, Configuration.TimeBetweenSpawns);
        }
    }
}
