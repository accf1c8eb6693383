/*
 * Builds a level-2 composite from four child spawners: a horizontal debris swarm from the left,
 * two diamond-classic formations and a super-easy minion staircase. All four come from injected
 * factories that get the same options and config. They are combined in a FormationSpawnComposite
 * together with a three-entry delay list. Injection must finish before CreateFormation is called.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationFactories.Objects.L1;

using Assets.Scripts.System.Level.FormationFactories.Objects.L5_Debris;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using strange.extensions.context.api;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class DebrisFromLeftAndDiamondClassicPlusStaircaseFormation : FormationFactoryBase<FormationConfiguration>
    {
        public DebrisFromLeftAndDiamondClassicPlusStaircaseFormation() : base(2)
        {
            Configuration = new FormationConfiguration();
            // The children receive only options and config, so this firing setup is not forwarded
            // to them in the shown code.
            Configuration.EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig;
        }

        /// <summary>
        /// This factory is used twice per call, once for each diamond-classic spawner.
        /// </summary>
        [Inject]
        public DiamondClassicFormation DiamondClassicFormation { get; set; }

        [Inject]
        public HorizontalDebrisSwarmFromLeftFormation HorizontalDebrisSwarmFromLeftFormation { get; set; }

        [Inject]
        public MinionStaircaseFormationSuperEasy MinionStaircaseFormationSuperEasy { get; set; }

        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // Calling DiamondClassicFormation twice yields two separate spawners from one injected
            // factory. The array has four entries and the delay list below has three.
            var formationssSpawners = new[]
                                      {
                                          HorizontalDebrisSwarmFromLeftFormation.CreateFormation(options, config)
                                          ,
                                          DiamondClassicFormation.CreateFormation(options, config)
                                          ,
                                          DiamondClassicFormation.CreateFormation(options, config)
                                          ,MinionStaircaseFormationSuperEasy.CreateFormation(options, config) 
                                      };
            // The delays are 2, 10 and 4. If a spawner is added or removed from the array above,
            // revisit this list, which is kept one entry shorter.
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
