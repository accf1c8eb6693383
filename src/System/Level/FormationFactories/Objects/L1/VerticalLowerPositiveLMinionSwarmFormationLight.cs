/*
 * Supplies a configuration to VerticalLMinionSwarFormationBase for a light swarm from the
 * WideLowerPositiveSide area. It passes FormationHelpers.NoLevel instead of a level number.
 * MinionsBottomPositiveLAndRightStepWaveFormation injects this type alongside a horizontal
 * step-wave swarm, so edits here also change that composite.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class VerticalLowerPositiveLMinionSwarmFormationLight : VerticalLMinionSwarFormationBase
    {
        /// <summary>
        /// The configuration sets 15 minions per area, a spawning rate of 1.5 and the level-one
        /// firing setup. It matches the negative variant except for its single
        /// WideLowerPositiveSide area.
        /// </summary>
        public VerticalLowerPositiveLMinionSwarmFormationLight() : base(FormationHelpers.NoLevel, new MinionSwarmFormationConfiguration
                                                
                                                                            {
                                                                                NumberOfMinionsPerArea = 15,
                                                                                SpawningRate = 1.5f,
                                                                                SpawningAreas = new[]
                                                                                                {
                                                                                                    SpawningAreas.
                                                                                                        WideLowerPositiveSide
                                                                                                },
                                                                                EnemyFiringConfiguration = FormationConfiguration.LevelOneFiringConfig
                                                                            })
        {
        }
    }
}
