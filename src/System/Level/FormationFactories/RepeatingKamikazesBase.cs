using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories
{
    /// <summary>
    /// Sends kamikazes in groups, as RepeatingKamikazesConfig describes: all ships are one
    /// kamikaze type, each group enters from its own area, and the delays between ships and
    /// between groups come from the configuration.
    /// </summary>
    public abstract class RepeatingKamikazesBase : FormationFactoryBase<RepeatingKamikazesConfig>
    {
        protected RepeatingKamikazesBase(int minLevel, RepeatingKamikazesConfig configuration) : base(minLevel)
        {
            Configuration = configuration;
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var groups = Configuration.KamikazesInGroup;
            var total = groups.Sum();
            var template = GetEnemies(options, EnemyModel.Kamikaze, EnemySubModel.None, 1).First();
            var kamikazes = CreateNewSpacecraftsOf(template, total);
            var delays = new List<float>();

            var next = 0;
            // The first ship waits InitialDelay; the first ship of every later group waits the
            // delay after the group before it.
            var groupDelay = Configuration.InitialDelay;
            for (var g = 0; g < groups.Length; g++)
            {
                var area = Configuration.SpawningArea[g % Configuration.SpawningArea.Length];
                for (var k = 0; k < groups[g]; k++)
                {
                    var kamikaze = kamikazes[next++];
                    kamikaze.EnemyConfiguration.Path = new LinearRandomTransientPath(area);
                    kamikaze.Speed = Configuration.KamikazeSpeed;
                    kamikaze.InitialSpeed = Configuration.KamikazeSpeed;
                    delays.Add(k == 0 ? groupDelay : GetValue(Configuration.KamikazeSpawnDelay, g));
                }

                groupDelay = GetValue(Configuration.GroupSpawnDelay, g);
            }

            return new SpawnAllAtOnceFormationSpawner(kamikazes, delays);
        }

        /// <summary>
        /// Arrays shorter than the group count reuse their last value; an empty one gives 0.
        /// </summary>
        private static float GetValue(float[] values, int idx)
        {
            if (values == null || values.Length == 0)
            {
                return 0f;
            }

            return values[global::System.Math.Min(idx, values.Length - 1)];
        }
    }
}
