/*
 * Defines a dense level-2 vertical minion swarm from the wide lower and upper sides, spawned by
 * the inherited vertical-minion swarm base.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class VerticalMinionSwarmFormation : VerticalMinionSwarmFormationBase
    {
        /// <summary>
        /// 80 per area in two areas makes 160 minions. No EnemySubModel is set, so the
        /// configuration keeps its default sub-model.
        /// </summary>
        public VerticalMinionSwarmFormation() : base(2, new MinionSwarmFormationConfiguration
        {
            NumberOfMinionsPerArea = 80,
            SpawningRate = 0.25f,
            SpawningAreas = new[] { SpawningAreas.WideLowerSide, SpawningAreas.WideUpperSide },
            EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig
        })
        {
        }
    }
}
