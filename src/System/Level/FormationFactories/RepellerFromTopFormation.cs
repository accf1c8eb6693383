/*
 * Spawns five repellers at once at x offsets 8, 4, 0, -4 and -8, each on a vertical transient path
 * that starts above the origin. Every ship is the first enemy from GetEnemies, turned 180 degrees,
 * with attraction radius 4 and ten percent more force.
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
    public class RepellerFromTopFormation : FormationFactoryBase<FormationConfiguration>
    {
        public RepellerFromTopFormation() : base(FormationHelpers.NoLevel)
        {
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            return new SpawnAllAtOnceFormationSpawner(new[] { GetRepeller(options, 8f), GetRepeller(options, 4f), GetRepeller(options, 0f), GetRepeller(options, -4f), GetRepeller(options, -8f) });
        }

        private Spacecraft GetRepeller(LevelGenerationOptions options, float xOffset)
        {
            // Only the first enemy is used, and First throws if none come back.
            var spacecraft = GetEnemies(options, EnemyModel.Repeller, EnemySubModel.SimpleRepeller, 10).First();
            spacecraft.EnemyConfiguration.RotationDegrees = 180f;
            spacecraft.EnemyConfiguration.Attraction.AttractionRadius = 4f;
            spacecraft.EnemyConfiguration.Attraction.AttractionForce *= 1.1f;

            // This mirrors the bottom formation with a positive height: radius 4 gives the point
            // (xOffset, 8), for example (-8, 8).
            spacecraft.EnemyConfiguration.Path = new LinearVerticalTransientPath(new Vector2(xOffset, spacecraft.EnemyConfiguration.Attraction.AttractionRadius.Value * 2f));

            return spacecraft;
        }
    }
}
