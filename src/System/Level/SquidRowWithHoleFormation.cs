/*
 * Builds a row of squids with one gap in it. Each squid starts at a point stepped back from
 * StartPoint along one axis and then moves on a straight path, and one step position is skipped to
 * leave the hole. A negative EmptySpot is replaced by a random index, and all squids are handed to
 * a SpawnAllAtOnceFormationSpawner.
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
    /// SquidName and Weapon default to SpaceSquid and SquidGoo when a preset does not set them.
    /// </summary>
    public class SquidRowWithHoleConfiguration : FormationConfiguration
    {
        public string SquidName = "SpaceSquid";
        public string Weapon = "SquidGoo";
        public float Margin = 0.8f;
        public int Rotation { get; set; }
        public Vector2 StartPoint { get; set; }
        public bool IsVertical { get; set; }
        public float Range { get; set; }
        public float ConeAngle { get; set; }
        public int EmptySpot { get; set; }
    }

    public abstract class SquidRowWithHoleFormation : FormationFactoryBase<SquidRowWithHoleConfiguration>
    {
        protected SquidRowWithHoleFormation(SquidRowWithHoleConfiguration formationConfiguration, int minLevel)
            : base(minLevel)
        {   
            FormationConfiguration = formationConfiguration;
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options,
            FormationAutoConfigOptions config)
        {
            var squids = CreateNewSpacecraftsOf(Configuration.SquidName, Configuration.Count);

            // Only weapon auto-setup is turned off here. The firing configuration is assigned
            // below without a fallback for null.
            config.SetWeapons = false;

            // Vertical rows step along x and horizontal rows along y, and Count steps run from
            // StartPoint to its negation on that axis. For example, a start y of 4 with Count 8
            // gives a step of 1.
            Vector2 margin = Configuration.IsVertical ? new Vector2(2 * Configuration.StartPoint.x / Configuration.Count, 0) : new Vector2(0, 2 * Configuration.StartPoint.y / Configuration.Count);

            if (Configuration.EmptySpot < 0)
            {
                // The chosen index is written back into the configuration, so later calls on the
                // same instance reuse this gap.
                Configuration.EmptySpot = RandomHelpers.Range(0, Configuration.Count);
            }
            
            int emptySpotOffset = 0;
            for (int i = 0; i < Configuration.Count; i++)
            {
                if (i == Configuration.EmptySpot)
                {
                    // From the gap onward, every squid moves one step further. With Count 8, start
                    // y 4 and EmptySpot 3, the steps are 0, 1, 2, 4 through 8, giving y = 4, 3, 2,
                    // 0 to -4 and leaving y = 1 empty.
                    emptySpotOffset++;
                }
                
                TransientPath path = new LinearHorizontalTransientPath(Configuration.StartPoint  - (i + emptySpotOffset) * margin);
                if (Configuration.IsVertical)
                {
                    path = new LinearVerticalTransientPath(Configuration.StartPoint  - (i + emptySpotOffset) * margin);
                }
                
                squids[i].EnemyConfiguration.Path = path;
                squids[i].Speed = Configuration.TargetSpeed;
                squids[i].EnemyConfiguration.RotationDegrees = Configuration.Rotation;

                var weapon = WeaponController.GetNewWeapon(Configuration.Weapon);
                // Fire rate is divided by 2.5, and the squid's TargetSpeed is added to the
                // projectile speed.
                weapon.FireRate /= 2.5f;
                weapon.Projectile.Range = Configuration.Range;
                weapon.ConeAngle = Configuration.ConeAngle;
                weapon.Projectile.Speed += Configuration.TargetSpeed;

                squids[i].Loadout = new Loadout(weapon, 1);
                squids[i].EnemyFiringConfiguration = Configuration.EnemyFiringConfiguration;
                
            }

            return new SpawnAllAtOnceFormationSpawner(Configuration.SpawnInterval, squids.ToArray());
        }
    }
    
}
