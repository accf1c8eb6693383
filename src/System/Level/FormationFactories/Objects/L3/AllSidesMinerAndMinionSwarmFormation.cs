/*
 * Combines two injected swarm factories into one spawner. CreateFormation builds a spawner from
 * the horizontal minion swarm factory and one from the vertical miner swarm factory, in that
 * order. It passes the same options and config to both and wraps the pair in a
 * FormationSpawnComposite. The constructor passes 3 to FormationFactoryBase, whose parameter is
 * minLevel.
 */
using System.Collections.Generic;
using Assets.Scripts.System.Level.FormationFactories.Objects.L1;
using Assets.Scripts.System.Level.FormationFactories.Objects.L2;
using Assets.Scripts.System.Level.FormationsSpawner;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity.Helpers;
using Random = System.Random;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class AllSidesMinerAndMinionSwarmFormation : FormationFactoryBase<FormationConfiguration>
    {
        public AllSidesMinerAndMinionSwarmFormation()
            : base(3)
        {
            // CreateFormation never reads this configuration. Only the firing setting is filled in
            // here.
            Configuration = new FormationConfiguration
            {
                EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig,
            };
        }


        [Inject]
        public HorizontalMinionSwarmFormationLight HorizontalMinionSwarmFormation
        {
            get;
            set;
        }


        /// <summary>
        /// The property holds a VerticalMinerSwarmFormationLight. It supplies the second spawner in
        /// the composite.
        /// </summary>
        [Inject]
        public VerticalMinerSwarmFormationLight VerticalMinionSwarmFormation
        {
            get;
            set;
        }



        public override IFormationSpawner CreateFormation(LevelGenerationOptions options, FormationAutoConfigOptions config)
        {
            // Both injected factories are called directly here, so they must be set before
            // CreateFormation runs.
            var cloud = new List<IFormationSpawner>
            {
                HorizontalMinionSwarmFormation.CreateFormation(options,config),
                VerticalMinionSwarmFormation.CreateFormation(options,config)
            };
            return new FormationSpawnComposite(0, cloud);
        }
    }
}
