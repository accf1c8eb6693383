using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Aggregators
{
    /// <summary>
    /// Turrets on the right side (TurretsFormation, set by the subclass) while repellers hold the
    /// top and bottom edges, so the player is pushed toward the turrets' line of fire.
    /// </summary>
    public abstract class TurretsOnRightAndRepellerInEdgesAggregatorBase : FormationFactoryBase<TurretsOnRightSideAndRepellerInEdgesAggregatorConfiguration>
    {
        protected TurretsOnRightAndRepellerInEdgesAggregatorBase(int minLevel, TurretsOnRightSideAndRepellerInEdgesAggregatorConfiguration configuration)
            : base(minLevel)
        {
            Configuration = configuration;
        }

        public TurretsOnRightSideBase TurretsFormation { get; set; }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // The shared turret formation takes this wave's count and turret only while it builds.
            var count = TurretsFormation.NumberOfSpacecrafts;
            var turret = TurretsFormation.Turret;
            TurretsFormation.NumberOfSpacecrafts = Configuration.NumberOfTurrets;
            TurretsFormation.Turret = Configuration.Turret;
            var turrets = TurretsFormation.CreateFormation(options, config);
            TurretsFormation.NumberOfSpacecrafts = count;
            TurretsFormation.Turret = turret;

            var all = turrets.GetSpacecrafts().ToList();
            all.AddRange(GetRepellers(options));
            return new SpawnAllAtOnceFormationSpawner(all, 0f);
        }

        private IEnumerable<Spacecraft> GetRepellers(LevelGenerationOptions options)
        {
            var pairs = Configuration.NumberOfAttracterPairs;
            if (pairs <= 0)
            {
                return new List<Spacecraft>();
            }

            var template = GetEnemies(options, EnemyModel.Repeller, EnemySubModel.SimpleRepeller, 1).First();
            var repellers = CreateNewSpacecraftsOf(template, pairs * 2);
            for (var i = 0; i < repellers.Count; i++)
            {
                // Even entries take the top edge, odd ones the bottom; each further pair sits one
                // radius closer to the right.
                var side = i % 2 == 0 ? 1f : -1f;
                var x = Configuration.AttracterOffset.x - (i / 2) * Configuration.AttracterRadius;
                var y = side * (ScreenHelpers.WorldSize.y - Configuration.AttracterOffset.y);
                var repeller = repellers[i];
                repeller.EnemyConfiguration.Path = new LinearHorizontalToStaticPath(
                    new Vector2(ScreenHelpers.MiddleRightSpawnPoint.x, y), new Vector2(x, y));
                repeller.EnemyConfiguration.Attraction.AttractionRadius = Configuration.AttracterRadius;
            }

            return repellers;
        }
    }
}
