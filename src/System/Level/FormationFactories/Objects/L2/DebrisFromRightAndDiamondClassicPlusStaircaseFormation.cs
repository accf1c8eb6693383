/*
 * Builds a level-2 composite from a horizontal debris swarm from the right, two diamond-classic
 * spawners and a super-easy minion staircase. All four come from injected factories that receive
 * the same options and config, and they are combined with a three-entry delay list. It mirrors
 * DebrisFromLeftAndDiamondClassicPlusStaircaseFormation except for the debris factory and the way
 * the constructor writes its configuration.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationFactories.Objects.L1;

using Assets.Scripts.System.Level.FormationFactories.Objects.L5_Debris;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using strange.extensions.context.api;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class DebrisFromRightAndDiamondClassicPlusStaircaseFormation : FormationFactoryBase<FormationConfiguration>
    {
        public DebrisFromRightAndDiamondClassicPlusStaircaseFormation() : base(2)
        {
            // An object initializer sets the firing setup here instead of a separate assignment.
            // The result is the same LevelTwoFiringConfig, and CreateFormation does not pass it to
            // the children.
            Configuration = new FormationConfiguration()
                            {
                                EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig
                       
                            };
        }

        /// <summary>
        /// This factory is called twice per CreateFormation call, once for each diamond-classic
        /// spawner.
        /// </summary>
        [Inject]
        public DiamondClassicFormation DiamondClassicFormation { get; set; }

        [Inject]
        public HorizontalDebrisSwarmFromRightFormation HorizontalDebrisSwarmFromRightFormation { get; set; }

        [Inject]
        public MinionStaircaseFormationSuperEasy MinionStaircaseFormationSuperEasy { get; set; }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // Four spawners, two of them from the same DiamondClassicFormation factory. The delay
            // list below is one entry shorter than this array.
            var formationssSpawners = new[]
                                      {
                                          HorizontalDebrisSwarmFromRightFormation.CreateFormation(options, config)
                                          ,
                                          DiamondClassicFormation.CreateFormation(options, config)
                                          ,
                                          DiamondClassicFormation.CreateFormation(options, config)
                                          ,MinionStaircaseFormationSuperEasy.CreateFormation(options, config) 
                                      };
            // The delays are 2, 10 and 4, the same as in the left-side version. Keep the list one
            // entry shorter than the spawner array when editing either.
            var delays = new List<float>
                         {
                             2,
                             10,
                             4,
                         };
            // A delay list is passed here, whereas the L1 composites pass a single 0.
            return new FormationSpawnComposite(delays, formationssSpawners);
        }
    }
}
