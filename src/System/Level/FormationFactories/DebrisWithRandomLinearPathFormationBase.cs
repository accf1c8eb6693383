/*
 * Builds a debris formation in which every ship gets its own random straight path across a wide
 * spawning area, plus a vector perpendicular to that path. The count, models, firing profile and
 * spawn interval all come from Configuration, which subclasses set.
 */
using System.Linq;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public class DebrisWithRandomLinearPathFormationBase : FormationFactoryBase<FormationConfiguration>
    {
        protected DebrisWithRandomLinearPathFormationBase(int minLevel) : base(minLevel)
        {
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options,
            FormationAutoConfigOptions config)
        {
            // When the configured model is None, Debris is used instead.
            var enemyModel = (Configuration.EnemyModel != EnemyModel.None) ? Configuration.EnemyModel : EnemyModel.Debris;
            var spacecrafts = GetSpacecrafts(options, 10f,
                enemyModel, Configuration.EnemySubModel, Configuration.Count);
            foreach (var spacecraft in spacecrafts)
            {
                var path = new LinearRandomTransientPath(SpawningAreas.RandomWide);
                var first = path.StartingPoint;
                var second = path.Waypoints.First()
                                 .Position;
                var diff = second - first;
                // (-y, x) is the first path segment turned 90 degrees counterclockwise; a step of
                // (3,1) gives (-1,3).
                spacecraft.EnemyConfiguration.PerpendicularTo = new UnityEngine.Vector2(-diff.y, diff.x);
                spacecraft.EnemyConfiguration.Path = path;
                // Every ship takes the formation's firing configuration.
                spacecraft.EnemyFiringConfiguration = Configuration.EnemyFiringConfiguration;
            }
            return new SpawnAllAtOnceFormationSpawner(Configuration.SpawnInterval, spacecrafts.ToArray());
        }
    }
}
