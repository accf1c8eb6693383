/*
 * Spawns three repellers at once, stacked at y offsets 3.5, 0 and -3.5, each on a horizontal
 * transient path that starts left of the middle-left spawn point. GetRepeller builds each ship
 * from the first enemy GetEnemies returns and then sets its rotation, attraction and path.
 */
using System.Linq;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public class RepellerFromBehindFormation : FormationFactoryBase<FormationConfiguration>
    {
        public RepellerFromBehindFormation() : base(FormationHelpers.NoLevel)
        {
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // Each GetRepeller call builds its own spacecraft, so the three rows are 3.5 units
            // apart around the vertical centre.
            return new SpawnAllAtOnceFormationSpawner(new[] { GetRepeller(options, 3.5f), GetRepeller(options, .0f), GetRepeller(options, -3.5f) });
        }

        private Spacecraft GetRepeller(LevelGenerationOptions options, float yOffset)
        {
            // Only the first enemy is kept, and First throws if GetEnemies yields none.
            var spacecraft = GetEnemies(options, EnemyModel.Repeller, EnemySubModel.SimpleRepeller).First();
            spacecraft.EnemyConfiguration.RotationDegrees = 180f;
            spacecraft.EnemyConfiguration.Attraction.AttractionRadius = 4f;
            // This scales whatever force the enemy already had, so 10 becomes 11.
            spacecraft.EnemyConfiguration.Attraction.AttractionForce *= 1.1f;

            // With the radius of 4 set above, the point passed is the middle-left spawn point
            // shifted by (-4, yOffset), for example (-4, 3.5).
            var path = new LinearHorizontalTransientPath(ScreenHelpers.MiddleLeftSpawnPoint +
                                          new Vector2(-spacecraft.EnemyConfiguration.Attraction.AttractionRadius.Value, yOffset));

            spacecraft.EnemyConfiguration.Path = path;

            return spacecraft;
        }

    }
}
