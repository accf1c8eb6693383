/*
 * Builds a wave that keeps coming: the subclass's turret formation is the mother, and a
 * triangle-path formation and a classic formation are the spawners, with SpawnDelay seconds set as
 * their delay. CreateFormation fills in Mothers, Spawners and the delays before calling
 * CreateRuntimeFormation. OnFormationReady later scales the turrets' health by
 * TurretHealthMultiplier.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Level.FormationFactories.Objects.L3;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories
{
    /// <summary>
    /// Turrets on the right (from the subclass) with TurretHealthMultiplier times their health;
    /// while they live, ships on triangle paths from top and bottom and classic waves take turns,
    /// SpawnDelay seconds apart.
    /// </summary>
    public abstract class TurretsOnRightTriangleClassicKeepComingFormationBase : RuntimeMotherFormationFactoryBase
    {
        private const float TriangleSpeed = 3f;
        /// <summary>
        /// Kept with its own type so that SpawnDelay, TurretHealthMultiplier and the firing
        /// settings can be read without a cast.
        /// </summary>
        private readonly TurretsOnRightClassicKeepComingConfiguration _configuration;

        [Inject]
        public TrianglePathSpacecraftSpawningOnTopAndBottom TriangleFormation { get; set; }

        [Inject]
        public ClassicSpacecraftFormation ClassicSpacecraftFormation { get; set; }

        protected TurretsOnRightTriangleClassicKeepComingFormationBase(int minLevel, TurretsOnRightClassicKeepComingConfiguration configuration)
            : base(minLevel)
        {
            _configuration = configuration;
            Configuration = configuration;
        }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            Mothers = new List<IFormationSpawner> { GetTurretFormation(options, config) };
            // The triangle ships take their speed and firing from the configuration they are given.
            var triangleConfiguration = new FormationConfiguration
            {
                TargetSpeed = TriangleSpeed,
                EnemyFiringConfiguration = _configuration.EnemyFiringConfiguration
            };
            // Only TriangleFormation is wrapped in the adapter, so only it builds with
            // triangleConfiguration. ClassicSpacecraftFormation is used as injected.
            Spawners = new List<FormationFactoryHelpersBase>
            {
                new FormationConfigurationAdapterFormation<FormationConfiguration>(triangleConfiguration, TriangleFormation),
                ClassicSpacecraftFormation
            };
            SetDelays(_configuration.SpawnDelay);
            return CreateRuntimeFormation(options, config);
        }

        protected override void OnFormationReady(IEnumerable<Models.Spacecraft.Spacecraft> spacecrafts)
        {
            // Only ships whose model is Turret are scaled, so any other ships passed in keep their
            // own health.
            IncreaseHealth(spacecrafts.Where(s => s.EnemyConfiguration.Model == EnemyModel.Turret).ToList(), _configuration.TurretHealthMultiplier);
        }

        /// <summary>
        /// Subclasses choose the turret layout and receive the caller's options and config
        /// unchanged.
        /// </summary>
        protected abstract IFormationSpawner GetTurretFormation(LevelGenerationOptions options, FormationAutoConfigOptions config);
    }
}
