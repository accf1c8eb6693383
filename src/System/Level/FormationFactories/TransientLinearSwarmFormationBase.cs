using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Level.FormationFactories
{
    /// <summary>
    /// A swarm that crosses the screen once: NumberOfMinionsPerArea ships enter from every
    /// configured area, one every SpawningRate seconds, the areas side by side. Subclasses give
    /// the path and the facing of each ship.
    /// </summary>
    public abstract class TransientLinearSwarmFormationBase : FormationFactoryBase<SwarmFormationConfiguration>
    {
        protected TransientLinearSwarmFormationBase(int minLevel, SwarmFormationConfiguration configuration) : base(minLevel)
        {
            Configuration = configuration;
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var areas = Configuration.SpawningAreas.Length;
            var perArea = Configuration.NumberOfMinionsPerArea;
            var spacecrafts = GetSwarmSpacecrafts(options, areas * perArea);
            var delays = new List<float>();

            // Ship i of every area spawns together; the next row follows SpawningRate later.
            for (var i = 0; i < perArea; i++)
            {
                for (var idx = 0; idx < areas; idx++)
                {
                    var spacecraft = spacecrafts[i * areas + idx];
                    GetPath(spacecraft, idx);
                    spacecraft.Speed = Configuration.Speed;
                    spacecraft.InitialSpeed = Configuration.Speed;
                    GetRotation(spacecraft);
                    delays.Add(i > 0 && idx == 0 ? Configuration.SpawningRate : 0f);
                }
            }

            return new SpawnAllAtOnceFormationSpawner(spacecrafts, delays);
        }

        /// <summary>
        /// One ship of the configured model, copied count times.
        /// </summary>
        protected virtual List<Spacecraft> GetSwarmSpacecrafts(LevelGenerationOptions options, int count)
        {
            var template = GetEnemies(options, Configuration.EnemyModel, Configuration.EnemySubModel, 1).First();
            return CreateNewSpacecraftsOf(template, count);
        }

        protected abstract void GetPath(Spacecraft spacecraft, int idx);

        protected abstract void GetRotation(Spacecraft spacecraft);
    }
}
