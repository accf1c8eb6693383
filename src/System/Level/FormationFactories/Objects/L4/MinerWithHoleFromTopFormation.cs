/*
 * Builds a row of miners that all spawn at once, each on a straight transient path.
 * MinerRowWithHoleFormation does the work: it creates Count miners and spaces their start points
 * evenly from StartPoint along one axis. It then gives each miner a path, a rotation, an automatic
 * loadout and the formation's firing setting. The three concrete subclasses differ only in the
 * configuration they pass: top and bottom rows use vertical paths, and the left row uses
 * horizontal paths. Each passes FormationHelpers.NoLevel as its minimum level.
 */
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;
namespace Assets.Scripts.System.Level.FormationFactories.Objects.L4
{
    /// <summary>
    /// Adds the settings the row builder needs on top of FormationConfiguration. Rotation,
    /// StartPoint and IsVertical are read by CreateFormation below.
    /// </summary>
    public class MinerWithHoleConfiguration : FormationConfiguration
    {
        /// <summary>
        /// Applied unchanged as RotationDegrees on every miner.
        /// </summary>
        public int Rotation { get; set; }
        /// <summary>
        /// Anchor of the row and the source of its spacing: the spacing on the varying axis is
        /// twice this coordinate divided by Count.
        /// </summary>
        public Vector2 StartPoint { get; set; }
        /// <summary>
        /// True uses vertical paths and steps start points along x; false uses horizontal paths and
        /// steps along y.
        /// </summary>
        public bool IsVertical { get; set; }
        public float Range { get; set; }
        public float ConeAngle { get; set; }
        public float Margin = 0.8f;
    }
    public abstract class MinerRowWithHoleFormation : FormationFactoryBase<MinerWithHoleConfiguration>
    {
        /// <summary>
        /// Stores the given configuration as FormationConfiguration and forwards minLevel to
        /// FormationFactoryBase.
        /// </summary>
        protected MinerRowWithHoleFormation(MinerWithHoleConfiguration formationConfiguration,int minLevel)
            : base(minLevel)
        {
            FormationConfiguration = formationConfiguration;
        }

        /// <summary>
        /// Every miner in the returned spawner has its path, rotation, loadout and firing
        /// configuration set before the spawner is created.
        /// </summary>
        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // The list has Count entries, and the loop below indexes it from 0 to Count - 1.
            var minersList = CreateNewSpacecraftsOf("Miner", Configuration.Count);
            // This turns off SetWeapons on the config passed in, and the loop equips each miner
            // itself with ApplyAutoLoadout. The same config object is then handed to no other
            // factory in this method.
            config.SetWeapons = false;
            // Worked example with IsVertical true, StartPoint.x = -6 and Count = 12: the offset is
            // (-1, 0). Miner x positions come out as -6, -5, …, 5, a row running from StartPoint
            // toward its mirror across zero and stopping one step short of it.
            var offset = Configuration.IsVertical ? new Vector2(2*Configuration.StartPoint.x / Configuration.Count, 0) : new Vector2(0, 2*Configuration.StartPoint.y / Configuration.Count);
            var offsetCounter = 0;
            for (int x = 0; x < Configuration.Count; x++)
            {

                // Each miner starts at StartPoint minus its index times the offset. The path is
                // horizontal by default and replaced below when IsVertical is set.
                TransientPath transientPath = new LinearHorizontalTransientPath(Configuration.StartPoint - (x + offsetCounter) * offset);

                if (Configuration.IsVertical)
                    transientPath = new LinearVerticalTransientPath(Configuration.StartPoint - (x + offsetCounter) * offset);
                minersList[x].EnemyConfiguration.Path = transientPath;
                minersList[x].EnemyConfiguration.RotationDegrees = Configuration.Rotation;
                // The loadout is applied per miner because SetWeapons was cleared above. The
                // formation's firing configuration is assigned to the miner right after it.
                WeaponController.ApplyAutoLoadout(minersList[x]);
                minersList[x].EnemyFiringConfiguration = Configuration.EnemyFiringConfiguration;

            }
            // All miners go into one SpawnAllAtOnceFormationSpawner with the configured
            // SpawnInterval. Each subclass in this file sets that interval to 0.
            return new SpawnAllAtOnceFormationSpawner(Configuration.SpawnInterval, minersList.ToArray());
        }
    }

    /// <summary>
    /// Twelve miners on vertical paths rotated 90 degrees, anchored at
    /// ScreenHelpers.TopLeftUpSpawnPoint, using FireAfter1Fire1StopFiring.
    /// </summary>
    public class MinerFromTopFormation : MinerRowWithHoleFormation
    {
        public MinerFromTopFormation()
            : base(new MinerWithHoleConfiguration
            {
                ConeAngle = 10,
                Count = 12,
                EnemyFiringConfiguration = FormationConfiguration.FireAfter1Fire1StopFiring,
                Rotation = 90,
                Range = 12,
                StartPoint = ScreenHelpers.TopLeftUpSpawnPoint,
                SpawnInterval = 0f,
                IsVertical = true
            }, FormationHelpers.NoLevel)
        {
        }
    }

    /// <summary>
    /// Twelve miners on vertical paths rotated 270 degrees, anchored at
    /// ScreenHelpers.BottomRightDownSpawnPoint, always firing.
    /// </summary>
    public class MinerFromBottomFormation : MinerRowWithHoleFormation
    {
        public MinerFromBottomFormation()
            : base(new MinerWithHoleConfiguration
            {
                ConeAngle = 10,
                Count = 12,
                EnemyFiringConfiguration = FormationConfiguration.AlwaysFiringConfiguration,
                Rotation = 270,
                Range = 12,
                StartPoint = ScreenHelpers.BottomRightDownSpawnPoint,
                SpawnInterval = 0f,
                IsVertical = true
            }, FormationHelpers.NoLevel)
        {
        }
    }


    /// <summary>
    /// Twelve miners rotated 180 degrees, anchored at ScreenHelpers.BottomLeftUpSpawnPoint.
    /// IsVertical is false, so they use horizontal paths and are spaced along y.
    /// </summary>
    public class MinerFromLeftFormation : MinerRowWithHoleFormation
    {
        public MinerFromLeftFormation()
            : base(new MinerWithHoleConfiguration
            {
                ConeAngle = 10,
                Count = 12,
                EnemyFiringConfiguration = FormationConfiguration.AlwaysFiringConfiguration,
                Rotation = 180,
                Range = 12,
                StartPoint = ScreenHelpers.BottomLeftUpSpawnPoint,
                SpawnInterval = 0f,
                IsVertical = false,
            }, FormationHelpers.NoLevel)
        {
        }
    }
}
