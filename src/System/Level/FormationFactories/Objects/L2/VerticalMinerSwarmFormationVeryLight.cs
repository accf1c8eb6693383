/*
 * Supplies a small miner swarm configuration to VerticalMinionSwarmFormationBase, spawning from
 * the wide lower and upper sides. It passes FormationHelpers.NoLevel instead of a level number.
 * Unlike HorizontalMinerSwarmFormationVeryLight, it has no GetRotation override, so it adds no
 * loadout or level-three firing step.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class VerticalMinerSwarmFormationVeryLight : VerticalMinionSwarmFormationBase
    {
        /// <summary>
        /// The configuration sets 5 miners per area over two areas, a spawning rate of 0.6 and the
        /// level-two firing setup. These values match HorizontalMinerSwarmFormationVeryLight apart
        /// from the vertical areas.
        /// </summary>
        public VerticalMinerSwarmFormationVeryLight() : base(FormationHelpers.NoLevel, new MinionSwarmFormationConfiguration()
                                                                  {
                                                                      NumberOfMinionsPerArea = 5
                                                                      ,
                                                                      SpawningRate = 0.6f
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
