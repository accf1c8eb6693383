/*
 * Builds a level-1 composite from two injected child factories: a horizontal step-wave swarm and a
 * lower negative-L vertical swarm. Each child is asked for its spawner with the same arguments,
 * and both spawners are wrapped in one FormationSpawnComposite. The injected properties must be
 * filled by the strange injector before CreateFormation runs.
 */
using Assets.Scripts.System.Factories;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using strange.extensions.context.api;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class MinionsBottomNegativeLAndRightStepWaveFormation : FormationFactoryBase<FormationConfiguration>
    {
        public MinionsBottomNegativeLAndRightStepWaveFormation()
            : base(1)
        {
            Configuration = new FormationConfiguration();
            // CreateFormation never hands this Configuration to the children. They receive only
            // options and config, so this firing setup does not reach their minions through the
            // shown code.
            Configuration.EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig;
        }

        [Inject] public HorizontalStepWaveMinionSwarmFormationLight HorizontalStepWaveMinionSwarmFormationLight { get; set; }

        [Inject]
        public VerticalLowerNegativeLMinionSwarmFormationLight VerticalLowerNegativeLMinionSwarmFormationLight { get; set; }

        /// <summary>
        /// Returns a new composite on each call, built from fresh child spawners.
        /// </summary>
        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // Both children get identical arguments, so any difference between the two waves comes
            // from their own configurations.
            var formationssSpawners = new[]
                                      {
                                          HorizontalStepWaveMinionSwarmFormationLight.CreateFormation(options, config)
                                          , VerticalLowerNegativeLMinionSwarmFormationLight.CreateFormation(options, config)
                                      };

            // The leading 0 is a single number, whereas the L2 debris composites pass a list of
            // delays in this position.
            return new FormationSpawnComposite(0, formationssSpawners);
        }
    }
}
