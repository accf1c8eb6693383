/*
 * Supplies a level-2 debris swarm configuration to HorizontalDebrisSwarmFormationBase. The debris
 * uses the DesertedDebris sub-model and spawns from both the wide right and wide left sides.
 */
using UnityEngine;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class HorizontalDebrisSwarmFormation : HorizontalDebrisSwarmFormationBase
    {
        /// <summary>
        /// The configuration sets 67 per area over two areas, a spawning rate of 0.3 and
        /// PerpendicularTo Vector2.up, which is (0, 1). Unlike the minion swarms, it sets no
        /// EnemyFiringConfiguration.
        /// </summary>
        public HorizontalDebrisSwarmFormation() : base(2, new DebrisSwarmFormationConfiguration
                                                          {
                                                              NumberOfMinionsPerArea = 67
                                                              , SpawningRate = 0.3f
                                                              , SpawningAreas = new[]
                                                                                {
                                                                                    SpawningAreas.WideRightSide
                                                                                    , SpawningAreas.WideLeftSide
                                                                                }
                                                              , EnemySubModel = EnemySubModel.DesertedDebris
                                                              , PerpendicularTo = Vector2.up
                                                          })
        {
        }
    }
}
