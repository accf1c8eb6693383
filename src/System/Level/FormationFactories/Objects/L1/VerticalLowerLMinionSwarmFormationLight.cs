/*
 * Supplies a configuration to VerticalLMinionSwarFormationBase for a lighter swarm that spawns
 * only from the wide lower side. It passes FormationHelpers.NoLevel instead of a level number.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class VerticalLowerLMinionSwarmFormationLight : VerticalLMinionSwarFormationBase
    {
        /// <summary>
        /// The configuration sets 15 minions per area, one area, the level-one firing setup and a
        /// spawning rate of 1.5. That rate is double the 0.75 of VerticalLMinionSwarmFormation.
        /// </summary>
        public VerticalLowerLMinionSwarmFormationLight() : base(FormationHelpers.NoLevel, new MinionSwarmFormationConfiguration
                                                
                                                                    {
                                                                        NumberOfMinionsPerArea = 15,
                                                                        SpawningRate = 1.5f,
                                                                        SpawningAreas = new[] {SpawningAreas.WideLowerSide},
                                                                        EnemyFiringConfiguration = FormationConfiguration.LevelOneFiringConfig
                                                                    })
        {
        }
    }
}
