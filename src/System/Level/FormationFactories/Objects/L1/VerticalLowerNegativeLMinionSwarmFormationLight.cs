/*
 * Supplies a configuration to VerticalLMinionSwarFormationBase for a light swarm from the
 * WideLowerNegativeSide area. It passes FormationHelpers.NoLevel instead of a level number.
 * MinionsBottomNegativeLAndRightStepWaveFormation injects this type and pairs it with a horizontal
 * step-wave swarm, so changes here alter that composite too.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class VerticalLowerNegativeLMinionSwarmFormationLight : VerticalLMinionSwarFormationBase
    {
        /// <summary>
        /// The configuration sets 15 minions per area, a spawning rate of 1.5 and the level-one
        /// firing setup. It differs from the positive variant only in the single spawning area.
        /// </summary>
        public VerticalLowerNegativeLMinionSwarmFormationLight() : base(FormationHelpers.NoLevel, new MinionSwarmFormationConfiguration
                                                
                                                                            {
                                                                                NumberOfMinionsPerArea = 15,
                                                                                SpawningRate = 1.5f,
                                                                                SpawningAreas = new[]
                                                                                                {
                                                                                                    SpawningAreas.
                                                                                                        WideLowerNegativeSide
                                                                                                },
                                                                                EnemyFiringConfiguration = FormationConfiguration.LevelOneFiringConfig
                                                                            })
        {
        }
    }
}
