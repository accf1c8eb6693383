/*
 * Supplies a level-2 minion swarm configuration to HorizontalMinionSwarmFormationBase, spawning
 * from the wide right and left sides. AllSidesMinionSwarmFormation injects
 * HorizontalMinionSwarmFormationLight, not this class.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class HorizontalMinionSwarmFormation : HorizontalMinionSwarmFormationBase
    {
        /// <summary>
        /// The configuration sets 50 minions per area over two areas, a spawning rate of 0.4 and
        /// the level-one firing setup, even though the level argument is 2.
        /// </summary>
        public HorizontalMinionSwarmFormation() : base(2, new MinionSwarmFormationConfiguration
                                                          {
                                                              NumberOfMinionsPerArea = 50,
                                                              SpawningRate = 0.4f,
                                                              SpawningAreas = new[]
                                                                              {
                                                                                  SpawningAreas.WideRightSide,
                                                                                  SpawningAreas.WideLeftSide,
                                                                              },
                                                              EnemyFiringConfiguration = FormationConfiguration.LevelOneFiringConfig
                                                          })
        {
        }
    }
}
