/*
 * Supplies a miner swarm configuration to VerticalMinionSwarmFormationBase, spawning from the wide
 * lower and upper sides. It passes FormationHelpers.NoLevel instead of a level number. The type
 * adds no behaviour of its own.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class VerticalMinerSwarmFormationNormal : VerticalMinionSwarmFormationBase
    {
        /// <summary>
        /// The configuration sets 40 miners per area over two areas, a spawning rate of 0.5 and the
        /// level-two firing setup. The areas are listed lower first, then upper. Compared with
        /// VerticalMinerSwarmFormationVeryLight, only the per-area count and the spawning rate
        /// differ.
        /// </summary>
        public VerticalMinerSwarmFormationNormal() : base(FormationHelpers.NoLevel, new MinionSwarmFormationConfiguration()
                                                              {
                                                                  NumberOfMinionsPerArea = 40
                                                                  ,
                                                                  SpawningRate = 0.5f
                                                                  ,
                                                                  SpawningAreas = new[]
                                                                                  {
                                                                                      
                                                                                      SpawningAreas.WideLowerSide,
                                                                                      SpawningAreas.WideUpperSide,
                                                                                  }
                                                                  ,
                                                                  EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig
                                                                  ,EnemySubModel = EnemySubModel.Miner
                                                              })
        {
        }
    }
}
