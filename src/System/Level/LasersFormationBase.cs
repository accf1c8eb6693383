/*
 * Builds a laser turret formation from the LaserFormationConfiguration given at construction.
 * CreateFormation makes NumberOfTurrets turrets of the named type and configures each one. Each
 * gets its own linear path from StartPoint, the target speed and rotation, an always-firing
 * schedule, and laser weapons at the configured damage. Each also gets zero turret angular speed
 * and multiplied health. The turrets are then handed to a SpawnAllAtOnceFormationSpawner that
 * releases them SpawnInterval seconds apart.
 */
using System.Linq;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Level.FormationFactories;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level
{
    public abstract class LasersFormationBase : FormationFactoryBase<LaserFormationConfiguration>
    {
        public LasersFormationBase(LaserFormationConfiguration formationConfiguration, int minLevel)
            : base(minLevel)

        {
            FormationConfiguration = formationConfiguration;
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var spacecrafts = CreateNewSpacecraftsOf(Configuration.TurretName, Configuration.NumberOfTurrets);
            for (var i = 0; i < Configuration.NumberOfTurrets; i++)
            {
                // A new path is created on every iteration, so turrets never share one path
                // instance. The horizontal path is replaced when IsVertical is set.
                TransientPath path = new LinearHorizontalTransientPath(Configuration.StartPoint);
                if (Configuration.IsVertical)
                {
                    path = new LinearVerticalTransientPath(Configuration.StartPoint);
                }
                spacecrafts[i].EnemyConfiguration.Path = path;
                spacecrafts[i].Speed = Configuration.TargetSpeed;

                spacecrafts[i].EnemyConfiguration.RotationDegrees = Configuration.Rotation;
                ApplyFiringConfigurationToTurrets(spacecrafts[i].EnemyConfiguration.Turret, Model.FormationConfiguration.AlwaysFiringConfiguration);
                SetTurretWeaponsWithTargetDamage(spacecrafts[i].EnemyConfiguration.Turret, Configuration.Damage, WeaponType.Laser, WeaponSubType.None);
                spacecrafts[i].EnemyConfiguration.Turret.Rotation.AngularSpeed = 0;
                // Health scales from the created ship's value; for example, 10 with the default
                // multiplier of 5 becomes 50.
                spacecrafts[i].SetHealth(spacecrafts[i].Health * Configuration.HealthMultiplier);
            }
            // With the default 1.5 s interval and three turrets, the turrets appear at 0, 1.5 and
            // 3 s.
            return new SpawnAllAtOnceFormationSpawner(Configuration.SpawnInterval, spacecrafts.ToArray());
        }
    }
}
