/*
 * Builds one formation out of a row of attracters and a classic spacecraft wave. CreateFormation
 * writes the pair count and a derived attraction radius into the configuration of
 * AttractersInRowBase, creates its spawner, then creates the classic wave spawner. Both spawners
 * are wrapped in a single FormationSpawnComposite.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationFactories.Objects.L3;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;

namespace Assets.Scripts.System.Level.FormationFactories.Aggregators
{
    public class AttractersInRowAndClassicWaveAggregatorBase : FormationFactoryBase<FormationConfiguration>
    {
        /// <summary>
        /// This is a plain field without injection, so a subclass has to assign it before
        /// CreateFormation runs, as AttractersOnBottomAndClassicWaveAggregatorBase does in
        /// PostConstruct.
        /// </summary>
        public AttractersInRowBase AttractersInRowBase;

        private readonly int _numberOfAttracterCompanionPairs;
        [Inject]
        public ClassicSpacecraftFormation ClassicSpacecraftFormation { get; set; }
        protected AttractersInRowAndClassicWaveAggregatorBase(int minLevel, int numberOfAttracterCompanionPairs, EnemyFiringConfiguration firingConfiguration)
            : base(minLevel)
        {
            MinLevel = minLevel;
            _numberOfAttracterCompanionPairs = numberOfAttracterCompanionPairs;
            Configuration = new FormationConfiguration
            {
                EnemyFiringConfiguration = firingConfiguration
            };
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {

            var formationSpawners = new List<IFormationSpawner>();
            // This writes into the shared configuration of the attracter formation, so every call
            // overwrites the values.
            AttractersInRowBase.Configuration.NumberOfCompaionPairs = _numberOfAttracterCompanionPairs;
            // The radius shrinks as pairs are added: 0 pairs gives 6, 2 pairs gives 6 / 2 = 3, and
            // 4 pairs gives 6 / 3 = 2.
            AttractersInRowBase.Configuration.AttractionRadius = 6f / (_numberOfAttracterCompanionPairs * 0.5f + 1f);
            formationSpawners.Add(AttractersInRowBase.CreateFormation(options, config));

            formationSpawners.Add(ClassicSpacecraftFormation.CreateFormation(options, config));
           
            return new FormationSpawnComposite(2f, formationSpawners);
        }
    }
}
