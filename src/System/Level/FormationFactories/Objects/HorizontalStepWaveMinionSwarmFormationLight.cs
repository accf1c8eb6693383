/*
 * Light step-wave minion swarm with no minimum level (FormationHelpers.NoLevel). It fires with the
 * level-one firing configuration and relies on the step-wave base for paths and left-side
 * rotation.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects
{
    public class HorizontalStepWaveMinionSwarmFormationLight : HorizontalStepWaveMinionSwarmFormationBase
    {
        /// <summary>
        /// This gives 15 minions spawned at a 1.5 rate from one wide right-side area.
        /// </summary>
        public HorizontalStepWaveMinionSwarmFormationLight() : base(FormationHelpers.NoLevel, new MinionSwarmFormationConfiguration
        {
            NumberOfMinionsPerArea = 15,
            SpawningRate = 1.5f,
            SpawningAreas = new[]
            {
                SpawningAreas.WideRightSide
            },
            EnemyFiringConfiguration = FormationConfiguration.LevelOneFiringConfig
        })
        {
        }
    }
}
