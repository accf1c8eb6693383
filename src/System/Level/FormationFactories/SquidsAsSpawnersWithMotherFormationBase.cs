/*
 * Combines the subclass's mothers with three injected squid row formations, from the bottom, top
 * and left, into a runtime mother formation. CreateFormation works in a fixed order: set Mothers,
 * set Spawners, write the shared tuning into each spawner, clear the auto-config flags, set
 * delays, then build. The constructor copies the firing configuration from the squid config.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.Model;

namespace Assets.Scripts.System.Level.FormationFactories
{
    /// <summary>
    /// While the mothers live, rows of squids with a gap keep coming from the bottom, the top and
    /// the left, tuned by the SquidsInMotherFormationConfig.
    /// </summary>
    public abstract class SquidsAsSpawnersWithMotherFormationBase : RuntimeMotherFormationFactoryBase
    {
        private readonly SquidsInMotherFormationConfig _squidsInMotherFormationConfig;

        [Inject]
        public SquidHoleFromBottomFormation SquidHoleFromBottomFormation { get; set; }

        [Inject]
        public SquidHoleFromTopFormation SquidHoleFromTopFormation { get; set; }

        [Inject]
        public SquidHoleFromLeftFormation SquidHoleFromLeftFormation { get; set; }

        protected SquidsAsSpawnersWithMotherFormationBase(int minLevel, SquidsInMotherFormationConfig configuration) : base(minLevel)
        {
            _squidsInMotherFormationConfig = configuration;
            FormationConfiguration = new FormationConfiguration
            {
                EnemyFiringConfiguration = configuration.EnemyFiringConfiguration
            };
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // Mothers are fetched first through the abstract GetMothers, so the subclass decides
            // which formation the squid rows accompany.
            Mothers = GetMothers(options, config);
            Spawners = new List<FormationFactoryHelpersBase>
            {
                SquidHoleFromBottomFormation,
                SquidHoleFromTopFormation,
                SquidHoleFromLeftFormation
            };
            // The foreach casts each entry to SquidRowWithHoleFormation, so all three spawners
            // must be of that type. The count, speed and interval are written onto the injected
            // instances themselves.
            foreach (SquidRowWithHoleFormation squids in Spawners)
            {
                squids.Configuration.Count = _squidsInMotherFormationConfig.Quantity;
                squids.Configuration.TargetSpeed = _squidsInMotherFormationConfig.Speed;
                squids.Configuration.SpawnInterval = _squidsInMotherFormationConfig.SpawnInterval;
            }

            config.SetEnemyFiringConfiguration = false;
            config.SetWeapons = false;
            SetDelays(_squidsInMotherFormationConfig.SpawnDelay);
            return CreateRuntimeFormation(options, new FormationAutoConfigOptions());
        }

        /// <summary>
        /// CreateFormation calls this once per build, and the returned list becomes Mothers.
        /// </summary>
        protected abstract List<IFormationSpawner> GetMothers(LevelGenerationOptions options, FormationAutoConfigOptions config);
    }
}
