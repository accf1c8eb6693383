/*
 * Builds a level-2 composite from a vertical debris swarm from the top and two diamond-classic
 * spawners. All three come from injected factories that receive the same options and config. They
 * are combined in a FormationSpawnComposite with two delays, so injection must be complete before
 * CreateFormation runs.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationFactories.Objects.L5_Debris;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using strange.extensions.context.api;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class DebrisFromTopAndDiamondClassicFormation : FormationFactoryBase<FormationConfiguration>
    {
        public DebrisFromTopAndDiamondClassicFormation() : base(2)
        {
            Configuration = new FormationConfiguration();
            // CreateFormation gives the children only options and config, so this firing setup
            // does not reach them in the shown code.
            Configuration.EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig;
        }

        [Inject] public DiamondClassicFormation DiamondClassicFormation { get; set; }

        [Inject] public VerticalDebrisTopSwarmFormation VerticalDebrisTopSwarmFormation { get; set; }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // The second and third spawners both come from one injected DiamondClassicFormation
            // factory, called twice.
            var formationssSpawners = new[]
                                      {
                                          VerticalDebrisTopSwarmFormation.CreateFormation(options, config)
                                          , DiamondClassicFormation.CreateFormation(options, config)
                                          , DiamondClassicFormation.CreateFormation(options, config)
                                      };

            // Two delays for three spawners, one fewer, with the values 2 and 10 that also lead
            // the four-spawner debris composites.
            var delays = new List<float> {2.0f, 10.0f};
            return new FormationSpawnComposite(delays, formationssSpawners);
        }
    }
}
