/*
 * Sends 50 Simple-model Miner units from the wide left side at SpawningRate 0.5 through the debris
 * swarm base. Unlike the light short miner swarm, it sets no firing configuration here.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class HorizontalMinerSwarmLeftFormation : HorizontalDebrisSwarmFormationBase
    {
        public HorizontalMinerSwarmLeftFormation() : 
            base(FormationHelpers.NoLevel, new DebrisSwarmFormationConfiguration
            {
                NumberOfMinionsPerArea = 50,
                SpawningRate = 0.5f,
                SpawningAreas = new []
                {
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
