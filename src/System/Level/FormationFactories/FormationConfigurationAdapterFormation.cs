/*
 * Lets an existing factory build its formation with a different configuration. The adapter swaps
 * its own configuration into the wrapped factory and asks that factory to build. It can then
 * reapply loadout and firing settings to each ship, and finally it puts the wrapped factory's
 * configuration back.
 */
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public class FormationConfigurationAdapterFormation<T> : FormationFactoryBase<T>
        where T : FormationConfiguration
    {
        private readonly T _configuration;
        private readonly FormationFactoryBase<T> _formation;
        private readonly bool _applyLoadout;

        public FormationConfigurationAdapterFormation(T configuration, FormationFactoryBase<T> formation, bool applyLoadout = false)
            : base(FormationHelpers.NoLevel)
        {
            _configuration = configuration;
            _formation = formation;
            _applyLoadout = applyLoadout;
            // The adapter's own Configuration reads back the same object that was passed in.
            FormationConfiguration = configuration;
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            var formationConfiguration = _formation.Configuration;
            _formation.Configuration = _configuration;
            var spawner = _formation.CreateFormation(options, config);
            if (_applyLoadout)
            {
                foreach (var spacecraft in spawner.GetSpacecrafts())
                {
                    // Each ship gets a new default options object, so the config passed into this
                    // method has no effect on this step.
                    var autoConfigOptions = new FormationAutoConfigOptions();
                    ApplyLoadout(spacecraft, autoConfigOptions, options);
                    ApplyFiringConfiguration(spacecraft, _configuration, autoConfigOptions, options);
                }
            }
            _formation.Configuration = formationConfiguration;
            return spawner;
        }
    }
}
