using Assets.Scripts.System.Modules.Weapons;

namespace Assets.Scripts.System.Level.FormationFactories.Aggregators
{
    /// <summary>
    /// The attracter row of AttracterOnBottomBase, mirrored to the top of the screen, with a
    /// classic wave.
    /// </summary>
    public abstract class AttractersOnTopAndClassicWaveAggregatorBase : AttractersInRowAndClassicWaveAggregatorBase
    {
        [Inject]
        public AttracterOnBottomBase AttracterOnRowBase { get; set; }

        protected AttractersOnTopAndClassicWaveAggregatorBase(int minLevel, int numberOfAttracterCompanionPairs, EnemyFiringConfiguration firingConfiguration)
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
            // The row restores its own configuration after it builds, so the mirrored points only
            // last for this wave.
            var row = AttractersInRowBase.Configuration;
            row.SpawnPoint = new UnityEngine.Vector2(row.SpawnPoint.x, -row.SpawnPoint.y);
            row.StaticPoint = new UnityEngine.Vector2(row.StaticPoint.x, -row.StaticPoint.y);
            return base.CreateFormation(options, config);
        }
    }
}
