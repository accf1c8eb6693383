/*
 * Spawns five repellers at once in a row at x offsets 8, 4, 0, -4 and -8, each on a vertical
 * transient path that starts below the origin. Each ship takes the first enemy from GetEnemies, is
 * turned 180 degrees and gets attraction radius 4 with ten percent more force.
 */
using System.Linq;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public class RepellerFromBottomFormation : FormationFactoryBase<FormationConfiguration>
    {
        public RepellerFromBottomFormation() : base(FormationHelpers.NoLevel)
        {
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            return new SpawnAllAtOnceFormationSpawner(new[] { GetRepeller(options, 8f), GetRepeller(options, 4f), GetRepeller(options, 0f), GetRepeller(options, -4f), GetRepeller(options, -8f) });
        }

        private Spacecraft GetRepeller(LevelGenerationOptions options, float xOffset)
        {
            // Only the first enemy of the result is used.
            var spacecraft = GetEnemies(options, EnemyModel.Repeller, EnemySubModel.SimpleRepeller, 10).First();
            spacecraft.EnemyConfiguration.RotationDegrees = 180f;
            spacecraft.EnemyConfiguration.Attraction.AttractionRadius = 4f;
            spacecraft.EnemyConfiguration.Attraction.AttractionForce *= 1.1f;

            // The start height is read from the radius set above, so with radius 4 the point is
            // (xOffset, -8), for example (4, -8). Changing the radius also moves the row.
            spacecraft.EnemyConfiguration.Path = new LinearVerticalTransientPath(new Vector2(xOffset, -spacecraft.EnemyConfiguration.Attraction.AttractionRadius.Value * 2f));

            return spacecraft;
        }

    }
}
