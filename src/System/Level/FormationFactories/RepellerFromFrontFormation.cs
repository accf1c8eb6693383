/*
 * Spawns three repellers at once, stacked at y offsets 3.5, 0 and -3.5, on horizontal transient
 * paths placed relative to the middle-right spawn point. Each ship is the first enemy GetEnemies
 * returns, turned 180 degrees, with attraction radius 4 and its force raised by a tenth.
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
    public class RepellerFromFrontFormation : FormationFactoryBase<FormationConfiguration>
    {
        public RepellerFromFrontFormation() : base(FormationHelpers.NoLevel)
        {
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            return new SpawnAllAtOnceFormationSpawner(new[] { GetRepeller(options, 3.5f), GetRepeller(options, .0f), GetRepeller(options, -3.5f) });
        }

        private Spacecraft GetRepeller(LevelGenerationOptions options, float yOffset)
        {
            // Only the first enemy is kept, and First throws on an empty result.
            var spacecraft = GetEnemies(options, EnemyModel.Repeller, EnemySubModel.SimpleRepeller, 10).First();
            spacecraft.EnemyConfiguration.RotationDegrees = 180f;
            spacecraft.EnemyConfiguration.Attraction.AttractionRadius = 4f;
            spacecraft.EnemyConfiguration.Attraction.AttractionForce *= 1.1f;

            // The +5 shift and the -radius shift combine, so with radius 4 the point is the
            // middle-right spawn point plus (1, yOffset), for example (1, -3.5).
            var path = new LinearHorizontalTransientPath(new Vector2(5f, 0f) + ScreenHelpers.MiddleRightSpawnPoint +
                                          new Vector2(-spacecraft.EnemyConfiguration.Attraction.AttractionRadius.Value, yOffset));
            spacecraft.EnemyConfiguration.Path = path;

            return spacecraft;
        }

    }
}
