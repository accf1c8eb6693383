/*
 * Supplies a fixed level-1 configuration to the horizontal ramping minion swarm base. The swarm is
 * made of miner sub-model enemies that spawn from the wide right side. The type adds no behaviour
 * of its own.
 */
using Assets.Scripts.System.Factories;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;
using strange.extensions.context.api;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class HorizontalRightRampMinerSwarmFormation : HorizontalRampingMinionSwarmFormationBase
    {
        /// <summary>
        /// The swarm has thirty miners from the single WideRightSide area, a spawning rate of 0.4
        /// and the level-one firing setup. The leading 1 matches the L1 folder.
        /// </summary>
        public HorizontalRightRampMinerSwarmFormation() : base(1
            , new MinionSwarmFormationConfiguration()
              {
                  NumberOfMinionsPerArea = 30
                  , SpawningRate = 0.4f
                  , SpawningAreas = new[] { SpawningAreas.WideRightSide }
                  , EnemyFiringConfiguration =FormationConfiguration.LevelOneFiringConfig
                  , EnemySubModel = EnemySubModel.Miner
              }
        )
        {
            
        }
    }
}
