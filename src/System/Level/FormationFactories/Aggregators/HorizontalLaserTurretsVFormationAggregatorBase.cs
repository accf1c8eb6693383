/*
 * Chains the laser turrets and a number of V formations into one composite spawner with a fixed
 * gap between its parts. Each V formation comes from the injected factory, and every spacecraft in
 * it then gets the configured speed and firing settings, replacing what the factory set.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;

namespace Assets.Scripts.System.Level.FormationFactories.Aggregators
{
    /// <summary>
    /// The laser turrets, then NumberOfVFormations V formations, TimeBetweenVSpawns apart, flying
    /// at VSpeed and firing with VFiringConfiguration.
    /// </summary>
    public abstract class HorizontalLaserTurretsVFormationAggregatorBase : HorizontalLaserTurretsAggregatorBase
    {
        /// <summary>
        /// The same object passed to the base, kept here with its V-formation type for the extra
        /// settings.
        /// </summary>
        private readonly HorizontalLaserTurretsVFormationConfiguration _configuration;

        [Inject]
        public VSpacecraftTransientFormation VSpacecraftTransientFormation { get; set; }

        protected HorizontalLaserTurretsVFormationAggregatorBase(int minLevel, HorizontalLaserTurretsVFormationConfiguration configuration)
            : base(minLevel, configuration)
        {
            _configuration = configuration;
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // Turrets come first, so they always lead the composite; with NumberOfVFormations 2
            // the list is turrets, V, V.
            var waves = new List<IFormationSpawner> { CreateLaserTurrets() };
            for (var i = 0; i < _configuration.NumberOfVFormations; i++)
            {
                var vFormation = VSpacecraftTransientFormation.CreateFormation(options, config);
                foreach (var spacecraft in vFormation.GetSpacecrafts())
                {
                    spacecraft.Speed = _configuration.VSpeed;
                    spacecraft.EnemyFiringConfiguration = _configuration.VFiringConfiguration;
                }

                waves.Add(vFormation);
            }

            return new FormationSpawnComposite(_configuration.TimeBetweenVSpawns, waves);
        }
    }
}
