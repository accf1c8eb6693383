/*
 * Pairs a mother formation of sweeping turrets on the right with a vertical debris swarm, using
 * the inherited runtime-mother machinery. When the spacecraft are ready, only the turrets get
 * extra health.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.System.Level.FormationFactories.Objects.L1;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Spacecraft;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class TwoTwoTurretsOnRightAndVerticalDebrisFlowFormation : RuntimeMotherFormationFactoryBase
    {
        [Inject]
        public TwoTwoSweepingTurretsOnRightSide TwoTwoSweepingTurretsOnRightSide { get; set; }
        [Inject]
        public VerticalDebrisSwarmFormationLightShort VerticalDebrisSwarmFormationLightShort { get; set; }

        public TwoTwoTurretsOnRightAndVerticalDebrisFlowFormation() : base(2)
        {
            this.Configuration = new FormationConfiguration {
                                    EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig
                                };
        }

        /// <summary>
        /// Mothers gets a built turret spawner, but Spawners gets the debris factory itself. The
        /// 5.4 delay equals 12 × 0.45, the per-area count times spawning rate of
        /// VerticalDebrisSwarmFormationLightShort. All of these are reset on each call before
        /// CreateRuntimeFormation.
        /// </summary>
        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            this.Mothers = new List<IFormationSpawner> { this.TwoTwoSweepingTurretsOnRightSide.CreateFormation(options, config) };
            this.Spawners = new List<FormationFactoryHelpersBase> { this.VerticalDebrisSwarmFormationLightShort };
            this.SetDelays(5.4f);
            return this.CreateRuntimeFormation(options, config);
        }

        protected override void OnFormationReady(IEnumerable<Spacecraft> spacecrafts)
        {
            // Only spacecraft whose model is Turret are raised by 5; the debris keep their health.
            this.IncreaseHealth(spacecrafts.Where(s => s.EnemyConfiguration.Model == Models.EnemyModel.Turret).ToList(), 5);
        }
    }
}
