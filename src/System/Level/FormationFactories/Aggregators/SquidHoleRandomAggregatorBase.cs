/*
 * Builds a wave of squid rows with a gap from the four injected side formations. Sides are taken
 * from InfiniteShuffle of the four, as many as the configured quantity, and every row is built at
 * the configured speed. The rows then spawn one after another through a composite with the
 * configured gap.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Level.FormationFactories.Aggregators
{
    /// <summary>
    /// Rows of squids with a gap come from a random side each time, TimeBetweenSpawns apart.
    /// </summary>
    public abstract class SquidHoleRandomAggregatorBase : FormationFactoryBase<FormationConfiguration>
    {
        private readonly SquidHoleRandomConfig _config;

        [Inject]
        public SquidHoleFromBottomFormation SquidHoleFromBottomFormation { get; set; }

        [Inject]
        public SquidHoleFromTopFormation SquidHoleFromTopFormation { get; set; }

        [Inject]
        public SquidHoleFromLeftFormation SquidHoleFromLeftFormation { get; set; }

        [Inject]
        public SquidHoleFromRightFormation SquidHoleFromRightFormation { get; set; }

        protected SquidHoleRandomAggregatorBase(SquidHoleRandomConfig config, int minLevel) : base(minLevel)
        {
            _config = config;
            Configuration = new FormationConfiguration();
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var sides = new SquidRowWithHoleFormation[]
            {
                SquidHoleFromBottomFormation,
                SquidHoleFromTopFormation,
                SquidHoleFromLeftFormation,
                SquidHoleFromRightFormation
            };
            var rows = new List<IFormationSpawner>();
            // Take bounds the sequence at Quantity sides, and a quantity of 0 gives an empty
            // composite.
            foreach (var side in sides.InfiniteShuffle().Take(_config.Quantity))
            {
                // The shared side formation gets this wave's speed only while its row is built.
                var speed = side.Configuration.TargetSpeed;
                side.Configuration.TargetSpeed = _config.Speed;
                rows.Add(side.CreateFormation(options, config));
                // Restored right after each row, e.g. a side at speed 2 builds this row at
                // _config.Speed and is back at 2 before the next pick.
                side.Configuration.TargetSpeed = speed;
            }

            return new FormationSpawnComposite(_config.TimeBetweenSpawns, rows);
        }
    }
}
