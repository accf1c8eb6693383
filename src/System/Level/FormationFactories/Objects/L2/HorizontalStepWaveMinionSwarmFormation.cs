/*
 * Supplies a level-2 configuration to HorizontalStepWaveMinionSwarmFormationBase for a minion
 * swarm from the wide right side.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class HorizontalStepWaveMinionSwarmFormation : HorizontalStepWaveMinionSwarmFormationBase
    {
        /// <summary>
        /// The configuration sets 100 minions from one area at a spawning rate of 0.2, with the
        /// level-one firing setup.
        /// </summary>
        public HorizontalStepWaveMinionSwarmFormation()
            : base(2, new MinionSwarmFormationConfiguration
                      {
                          NumberOfMinionsPerArea = 100,
                          SpawningRate = 0.2f,
                          SpawningAreas= new[] {SpawningAreas.WideRightSide},
                          EnemyFiringConfiguration = FormationConfiguration.LevelOneFiringConfig
                      })
        {
        }
    }
}
