/*
 * Supplies a level-2 swarm configuration to HorizontalMinionSwarmFormationBase, using miners
 * instead of plain minions. It spawns from both the wide right and wide left sides with the
 * level-two firing setup. The type adds no behaviour of its own.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class HorizontalMinerSwarmFormationLight : HorizontalMinionSwarmFormationBase
    {
        /// <summary>
        /// The configuration sets 34 miners per area across two areas and a spawning rate of 0.6.
        /// Compared with HorizontalMinerSwarmFormationVeryLight, only the per-area count and the
        /// level argument differ, and this class has no GetRotation override.
        /// </summary>
        public HorizontalMinerSwarmFormationLight() : base(2, new MinionSwarmFormationConfiguration()
                                                              {
                                                                  NumberOfMinionsPerArea = 34
                                                                  ,
                                                                  SpawningRate = 0.6f
                                                                  ,
                                                                  SpawningAreas = new[]
                                                                                  {
                                                                                      SpawningAreas.WideRightSide,
                                                                                      SpawningAreas.WideLeftSide,
                                                                                  }
                                                                  ,
                                                                  EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig
                                                                  ,EnemySubModel = EnemySubModel.Miner
                                                              })
        {
        }
    }
}
