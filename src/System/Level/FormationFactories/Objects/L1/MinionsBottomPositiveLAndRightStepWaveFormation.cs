/*
 * Builds a level-1 composite from two injected child factories: a horizontal step-wave swarm and a
 * lower positive-L vertical swarm. Each child is asked for its spawner with the same arguments,
 * and the two spawners are combined in one FormationSpawnComposite. The injected properties must
 * be set by the strange injector before CreateFormation is called.
 */
using Assets.Scripts.System.Factories;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using strange.extensions.context.api;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class MinionsBottomPositiveLAndRightStepWaveFormation : FormationFactoryBase<FormationConfiguration>
    {
        public MinionsBottomPositiveLAndRightStepWaveFormation()
            : base(1)
        {
            Configuration = new FormationConfiguration();
            // CreateFormation passes only options and config to the children. This Configuration
            // and its level-two firing setup are not forwarded to them in the shown code.
            Configuration.EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig;
        }

        [Inject] public HorizontalStepWaveMinionSwarmFormationLight HorizontalStepWaveMinionSwarmFormationLight { get; set; }

        [Inject]
        public VerticalLowerPositiveLMinionSwarmFormationLight VerticalLowerPositiveLMinionSwarmFormationLight { get; set; }

        /// <summary>
        /// Builds new child spawners and a new composite on every call.
        /// </summary>
        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // The children receive identical arguments, so the differences between the two waves
            // come from their own configurations.
            var formationssSpawners = new[]
                                      {
                                          HorizontalStepWaveMinionSwarmFormationLight.CreateFormation(options, config)
                                          , VerticalLowerPositiveLMinionSwarmFormationLight.CreateFormation(options, config)
                                      };

            // The leading 0 is a single number, while the L2 debris composites pass a delay list
            // in this position.
            return new FormationSpawnComposite(0, formationssSpawners);
        }
    }
}
