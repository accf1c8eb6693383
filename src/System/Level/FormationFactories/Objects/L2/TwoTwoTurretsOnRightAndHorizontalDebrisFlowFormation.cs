/*
 * Pairs a mother formation of sweeping turrets on the right with a horizontal debris swarm and
 * hands both to the inherited runtime-mother machinery. When the spacecraft are ready, only the
 * turrets get extra health.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Level.FormationFactories.Objects.L1;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class TwoTwoTurretsOnRightAndHorizontalDebrisFlowFormation : RuntimeMotherFormationFactoryBase
    {
        [Inject]
        public TwoTwoSweepingTurretsOnRightSide TwoTwoSweepingTurretsOnRightSide { get; set; }
        [Inject]
        public HorizontalDebrisSwarmFormationLightShort HorizontalDebrisSwarmFormationLightShort { get; set; }

        public TwoTwoTurretsOnRightAndHorizontalDebrisFlowFormation() : base(2)
        {
            Configuration = new FormationConfiguration
                                {
                                    EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig
                                };
        }

        /// <summary>
        /// Mothers gets a spawner already built from the injected turret factory, but Spawners gets
        /// the debris factory itself. Both lists and the 5.4 delay are reset on every call before
        /// CreateRuntimeFormation runs.
        /// </summary>
        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            Mothers = new List<IFormationSpawner> { this.TwoTwoSweepingTurretsOnRightSide.CreateFormation(options, config) };
            Spawners = new List<FormationFactoryHelpersBase> { this.HorizontalDebrisSwarmFormationLightShort };
            SetDelays(5.4f);
            return CreateRuntimeFormation(options, config);
        }

        protected override void OnFormationReady(IEnumerable<Spacecraft> spacecrafts)
        {
            // The filtered turrets are copied with ToList and raised by 5. Debris and other models
            // keep their health, and an empty list is passed when no turret is present.
            IncreaseHealth(spacecrafts.Where(s => s.EnemyConfiguration.Model == Models.EnemyModel.Turret).ToList(), 5);
        }
    }
}
