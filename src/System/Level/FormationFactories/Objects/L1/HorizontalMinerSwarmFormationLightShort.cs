/*
 * Uses the debris swarm base to send Simple-model Miner units from both wide sides, 14 per area at
 * SpawningRate 0.375.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class HorizontalMinerSwarmFormationLightShort : HorizontalDebrisSwarmFormationBase
    {
        /// <summary>
        /// Unlike the debris variant with the same counts, this passes 1 instead of
        /// FormationHelpers.NoLevel and gives the miners LevelTwoFiringConfig.
        /// </summary>
        public HorizontalMinerSwarmFormationLightShort() : 
            base(1, new DebrisSwarmFormationConfiguration
            {
                NumberOfMinionsPerArea = 14,
                SpawningRate = 0.375f,
                EnemyFiringConfiguration =
                    Model.FormationConfiguration.LevelTwoFiringConfig,
                SpawningAreas = new []
                {
                    SpawningAreas.WideRightSide,
                    SpawningAreas.WideLeftSide,
                },
                EnemySubModel = EnemySubModel.Miner,
                EnemyModel = EnemyModel.Simple,
                PerpendicularTo = Vector2.up
            })
        {
        }
    }
}
