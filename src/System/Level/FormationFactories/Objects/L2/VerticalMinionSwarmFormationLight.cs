/*
 * Defines a light vertical minion swarm from the wide lower and upper sides, using the
 * vertical-minion swarm base with no level attached.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class VerticalMinionSwarmFormationLight : VerticalMinionSwarmFormationBase
    {
        /// <summary>
        /// It matches VerticalMinerSwarmFormationLight, 34 per area at 0.6, except for the level
        /// and the sub-model left at its default.
        /// </summary>
        public VerticalMinionSwarmFormationLight() : base(FormationHelpers.NoLevel, new MinionSwarmFormationConfiguration
        {
            NumberOfMinionsPerArea = 34,
            SpawningRate = 0.6f,
            SpawningAreas = new[] { SpawningAreas.WideLowerSide, SpawningAreas.WideUpperSide },
            EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig
        })
        {
        }
    }
}
