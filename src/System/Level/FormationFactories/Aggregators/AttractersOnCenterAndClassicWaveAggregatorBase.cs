using Assets.Scripts.System.Modules.Weapons;

namespace Assets.Scripts.System.Level.FormationFactories.Aggregators
{
    /// <summary>
    /// The attracter row of AttracterOnBottomBase, moved to the centre line, with a classic wave.
    /// </summary>
    public abstract class AttractersOnCenterAndClassicWaveAggregatorBase : AttractersInRowAndClassicWaveAggregatorBase
    {
        [Inject]
        public AttracterOnBottomBase AttracterOnRowBase { get; set; }

        protected AttractersOnCenterAndClassicWaveAggregatorBase(int minLevel, int numberOfAttracterCompanionPairs, EnemyFiringConfiguration firingConfiguration)
            : base(minLevel, numberOfAttracterCompanionPairs, firingConfiguration)
        {
        }

        [PostConstruct]
        public void PostConstruct()
        {
            AttractersInRowBase = AttracterOnRowBase;
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // The row restores its own configuration after it builds.
            var row = AttractersInRowBase.Configuration;
            row.SpawnPoint = new UnityEngine.Vector2(row.SpawnPoint.x, 0f);
            row.StaticPoint = new UnityEngine.Vector2(row.StaticPoint.x, 0f);
            return base.CreateFormation(options, config);
        }
    }
}
