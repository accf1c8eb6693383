using System.Linq;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity.Helpers;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Aggregators
{
    /// <summary>
    /// Turrets in the right corners (TurretsFormation, set by the subclass) and an attracter that
    /// flies to the centre of the screen and pulls the player there.
    /// </summary>
    public abstract class TurretsOnRightCornersAndAttracterInCenterAggregatorBase : FormationFactoryBase<FormationConfiguration>
    {
        private const float CornerY = 0.9f;
        private readonly int _numberOfTurrets;

        protected TurretsOnRightCornersAndAttracterInCenterAggregatorBase(int minLevel, int numberOfTurrets) : base(minLevel)
        {
            _numberOfTurrets = numberOfTurrets;
            Configuration = new FormationConfiguration
            {
                EnemyFiringConfiguration = FormationConfiguration.LevelFourFiringConfig
            };
        }

        public TurretsOnRightSideBase TurretsFormation { get; set; }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // The shared turret formation is spread to the corners only while it builds.
            var count = TurretsFormation.NumberOfSpacecrafts;
            var maxY = TurretsFormation.MaxY;
            TurretsFormation.NumberOfSpacecrafts = _numberOfTurrets;
            TurretsFormation.MaxY = CornerY;
            var turrets = TurretsFormation.CreateFormation(options, config);
            TurretsFormation.NumberOfSpacecrafts = count;
            TurretsFormation.MaxY = maxY;

            var attracter = GetEnemies(options, EnemyModel.Attracter, EnemySubModel.SimpleAttracter, 1).First();
            attracter.EnemyConfiguration.Path = new LinearHorizontalToStaticPath(ScreenHelpers.MiddleRightSpawnPoint, Vector2.zero);

            var all = turrets.GetSpacecrafts().ToList();
            all.Add(attracter);
            return new SpawnAllAtOnceFormationSpawner(all, 0f);
        }
    }
}
