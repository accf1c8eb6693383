/*
 * Builds a composite of several V formations from the injected V factory, one spawner per wave,
 * spaced by a fixed time. The constructor stores the wave count and the spacing and fixes the
 * firing configuration. CreateFormation then calls the V factory once per wave with the same
 * options and wraps the results.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;

namespace Assets.Scripts.System.Level.FormationFactories.Aggregators
{
    /// <summary>
    /// NumberOfWaves V formations, one every timeBetweenWaves seconds, all firing with the given
    /// configuration.
    /// </summary>
    public abstract class VFormationAggregatorBase : FormationFactoryBase<FormationConfiguration>
    {
        private readonly float _timeBetweenWaves;
        private readonly int _numberOfWaves;

        [Inject]
        public VSpacecraftTransientFormation VSpacecraftTransientFormation { get; set; }

        protected VFormationAggregatorBase(int minLevel, float timeBetweenWaves, int numberOfWaves, EnemyFiringConfiguration firingConfiguration)
            : base(minLevel)
        {
            _timeBetweenWaves = timeBetweenWaves;
            _numberOfWaves = numberOfWaves;
            Configuration = new FormationConfiguration
            {
                EnemyFiringConfiguration = firingConfiguration
            };
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var waves = new List<IFormationSpawner>();
            for (var i = 0; i < _numberOfWaves; i++)
            {
                // Each call yields a new spawner, so the waves are separate objects. With a wave
                // count of zero the composite gets an empty list.
                waves.Add(VSpacecraftTransientFormation.CreateFormation(options, config));
            }

            return new FormationSpawnComposite(_timeBetweenWaves, waves);
        }
    }
}
