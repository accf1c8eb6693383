/*
 * Supplies a level-1 minion swarm configuration to VerticalLMinionSwarFormationBase. The minions
 * spawn from both the wide upper and the wide lower sides.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class VerticalLMinionSwarmFormation : VerticalLMinionSwarFormationBase
    {
        /// <summary>
        /// The configuration sets 20 minions per area over two areas, a spawning rate of 0.75 and
        /// the level-one firing setup. EnemySubModel is left unset here, unlike the miner swarms.
        /// </summary>
        public VerticalLMinionSwarmFormation()
            : base(1, new MinionSwarmFormationConfiguration
                      {
                          NumberOfMinionsPerArea = 20,
                          SpawningRate = 0.75f,
                          SpawningAreas = new[] {SpawningAreas.WideUpperSide, SpawningAreas.WideLowerSide},
                          EnemyFiringConfiguration = FormationConfiguration.LevelOneFiringConfig
                      })
        {
        }
    }
}
