using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationFactories.Objects.L1;
using Assets.Scripts.System.Level.Model;

namespace Assets.Scripts.System.Level.FormationFactories
{
    /// <summary>
    /// Turret mothers protected by a few squids that keep coming, the first after 6.5 seconds.
    /// </summary>
    public abstract class MissileTurretsWithSquidsProtectorShortFormationBase : RuntimeMotherFormationFactoryBase
    {
        private const float SpawnDelay = 6.5f;

        [Inject]
        public SquidWithRandomLinearPathFormationMicro SquidFormation { get; set; }

        protected MissileTurretsWithSquidsProtectorShortFormationBase(int minLevel) : base(minLevel)
        {
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // Turrets are built with the caller's config before the squids' settings take over.
            Mothers = GetTurrets(options, config);
            Spawners = new List<FormationFactoryHelpersBase>
            {
                SquidFormation
            };
            Configuration = new FormationConfiguration
            {
                EnemyFiringConfiguration = FormationConfiguration.AlwaysFiringAfter2Configuration
            };
            SetDelays(SpawnDelay);
            return CreateRuntimeFormation(options, new FormationAutoConfigOptions());
        }

        protected abstract List<IFormationSpawner> GetTurrets(LevelGenerationOptions options, FormationAutoConfigOptions config);
    }
}
