/*
 * Defines a squid formation preset and a factory that turns it into spawned enemies, along with
 * one straight-line preset and four row-with-hole presets. SquidFormationBase.CreateFormation
 * builds Quantity squids of the named type and gives each one a straight path from the same start
 * point, its own SquidGoo weapon, firing settings and scaled health. All of them are then handed
 * to a SpawnAllAtOnceFormationSpawner. The row-with-hole presets only fill a
 * SquidRowWithHoleConfiguration and pass it to SquidRowWithHoleFormation, with
 * FormationHelpers.NoLevel as their minimum level.
 */
using System.Linq;
using Assets.Scripts.System.Helpers;
using Assets.Scripts.System.Level.FormationFactories;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Weapons;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Level
{
    /// <summary>
    /// Settings read by SquidFormationBase. Quantity sets how many squids are built, and Rotation
    /// becomes each squid's rotation in degrees.
    /// </summary>
    public class SquidFormationConfiguration : FormationConfiguration
    {
        public float Range { get; set; }
        public float ConeAngle { get; set; }
        public string SquidName { get; set; }
        public int Quantity { get; set; }
        public Vector3 StartPoint { get; set; }
        public bool IsVertical { get; set; }
        public int Rotation { get; set; }
        /// <summary>
        /// Whole-number factor applied to each squid's health. If it is left unset it is 0, which
        /// passes a health of 0 to SetHealth, while 1 keeps the base health.
        /// </summary>
        public int HealthMultiplier { get; set; }
    }

    public abstract class SquidFormationBase : FormationFactoryBase<SquidFormationConfiguration>
    {
        /// <summary>
        /// minLevel goes to the base factory, and the preset is stored in the inherited
        /// FormationConfiguration property.
        /// </summary>
        protected SquidFormationBase(SquidFormationConfiguration formationConfiguration, int minLevel)
            : base(minLevel)
        {
            FormationConfiguration = formationConfiguration;
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options,
            FormationAutoConfigOptions config)
        {
            var squids = CreateNewSpacecraftsOf(Configuration.SquidName, Configuration.Quantity);

            // These flags are cleared on the caller's options object and stay cleared after this
            // method returns. Weapons and firing settings are assigned per squid in the loop
            // below.
            config.SetWeapons = false;
            config.SetEnemyFiringConfiguration = false;

            for (int i = 0; i < Configuration.Quantity; i++)
            {
                // Every squid's path starts from the same StartPoint, so all eight squids of the
                // vertical preset begin at one point. The path is horizontal unless IsVertical is
                // set.
                TransientPath path = new LinearHorizontalTransientPath(Configuration.StartPoint);
                if (Configuration.IsVertical)
                {
                    path = new LinearVerticalTransientPath(Configuration.StartPoint);
                }

                squids[i].EnemyConfiguration.Path = path;
                squids[i].Speed = Configuration.TargetSpeed;
                squids[i].EnemyConfiguration.RotationDegrees = Configuration.Rotation;

                // A weapon is fetched inside the loop for each squid, and its range and cone angle
                // come from the preset.
                var weapon = WeaponController.GetNewWeapon("SquidGoo");
                weapon.Projectile.Range = Configuration.Range;
                weapon.ConeAngle = Configuration.ConeAngle;

                squids[i].Loadout = new Loadout(weapon, 1);
                // A null firing configuration in the preset falls back to
                // AlwaysFiringConfiguration.
                squids[i].EnemyFiringConfiguration = Configuration.EnemyFiringConfiguration ?? Model.FormationConfiguration.AlwaysFiringConfiguration;

                squids[i].SetHealth(squids[i].Health * Configuration.HealthMultiplier);
            }

            // The preset's SpawnInterval is passed together with the whole array of squids.
            return new SpawnAllAtOnceFormationSpawner(Configuration.SpawnInterval, squids.ToArray());
        }
    }
    /// <summary>
    /// Eight squids start from the bottom-left inside point on vertical paths, rotated 180 degrees,
    /// with range 6 and a 20-degree cone.
    /// </summary>
    public class VerticalSquidsBottomLeftFormation : SquidFormationBase
    {
        public VerticalSquidsBottomLeftFormation()
            : base(
                new SquidFormationConfiguration
                {
                    SquidName = "SpaceSquid",
                    StartPoint = ScreenHelpers.BottomLeftInsidePoint,
                    Rotation = 180,
                    SpawnInterval = 1,
                    TargetSpeed = 1,
                    Range = 6,
                    Quantity = 8,
                    ConeAngle = 20,
                    IsVertical = true,
                    HealthMultiplier = 1,
                    EnemyFiringConfiguration = Model.FormationConfiguration.AlwaysFiringConfiguration
                },
                FormationHelpers.NoLevel)
        {
        }
    }
    /// <summary>
    /// EmptySpot -1 makes SquidRowWithHoleFormation pick a random gap. This preset uses 12 squids
    /// on vertical paths, spread along x from the bottom-right spawn point, at rotation 270.
    /// </summary>
    public class SquidHoleFromBottomFormation : SquidRowWithHoleFormation
    {
        public SquidHoleFromBottomFormation()
            : base(
                new SquidRowWithHoleConfiguration
                {
                    ConeAngle = 10,
                    Count = 12,
                    EmptySpot = -1,
                    EnemyFiringConfiguration = Model.FormationConfiguration.AlwaysFiringAfter1Configuration,
                    Rotation = 270,
                    Range = 12,
                    StartPoint = ScreenHelpers.BottomRightDownSpawnPoint,
                    SpawnInterval = 0f,
                    TargetSpeed = 1.5f,
                    IsVertical = true
                },
                FormationHelpers.NoLevel)
        {
        }
    }
    /// <summary>
    /// Same as the bottom preset but starting from the top-right spawn point at rotation 90.
    /// </summary>
    public class SquidHoleFromTopFormation : SquidRowWithHoleFormation
    {
        public SquidHoleFromTopFormation()
            : base(
                new SquidRowWithHoleConfiguration
                {
                    ConeAngle = 10,
                    Count = 12,
                    EmptySpot = -1,
                    EnemyFiringConfiguration = Model.FormationConfiguration.AlwaysFiringAfter1Configuration,
                    Rotation = 90,
                    Range = 12,
                    StartPoint = ScreenHelpers.TopRightUpSpawnPoint,
                    SpawnInterval = 0f,
                    TargetSpeed = 1.5f,
                    IsVertical = true
                },
                FormationHelpers.NoLevel)
        {
        }
    }
    /// <summary>
    /// Horizontal variant with 8 squids from the bottom-left spawn point at rotation 180.
    /// </summary>
    public class SquidHoleFromLeftFormation : SquidRowWithHoleFormation
    {
        public SquidHoleFromLeftFormation()
            : base(
                new SquidRowWithHoleConfiguration
                {
                    ConeAngle = 10,
                    Count = 8,
                    EmptySpot = -1,
                    EnemyFiringConfiguration = Model.FormationConfiguration.AlwaysFiringAfter1Configuration,
                    Rotation = 180,
                    Range = 12,
                    StartPoint = ScreenHelpers.BottomLeftUpSpawnPoint,
                    SpawnInterval = 0f,
                    TargetSpeed = 1.5f,
                    IsVertical = false
                },
                FormationHelpers.NoLevel)
        {
        }
    }
    /// <summary>
    /// Horizontal variant from the top-right spawn point at rotation 0. It is the only hole preset
    /// with a SpawnInterval of 0.02 instead of 0.
    /// </summary>
    public class SquidHoleFromRightFormation : SquidRowWithHoleFormation
    {
        public SquidHoleFromRightFormation()
            : base(
                new SquidRowWithHoleConfiguration
                {
                    ConeAngle = 10,
                    Count = 8,
                    EmptySpot = -1,
                    EnemyFiringConfiguration = Model.FormationConfiguration.AlwaysFiringAfter1Configuration,
                    Rotation = 0,
                    Range = 12,
                    StartPoint = ScreenHelpers.TopRightRightSpawnPoint,
                    SpawnInterval = 0.02f,
                    TargetSpeed = 1.5f,
                    IsVertical = false
                },
                FormationHelpers.NoLevel)
        {
        }
    }
}
