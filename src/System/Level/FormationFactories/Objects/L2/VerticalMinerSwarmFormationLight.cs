/*
 * Defines a level-2 vertical swarm of miner enemies from the wide lower and upper sides, spawned
 * by the inherited vertical-minion swarm base.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L2
{
    public class VerticalMinerSwarmFormationLight : VerticalMinionSwarmFormationBase
    {
        /// <summary>
        /// These are the same count and rate as VerticalMinionSwarmFormationLight, 34 per area at
        /// 0.6. This one sets a level and the Miner sub-model.
        /// </summary>
        public VerticalMinerSwarmFormationLight() : base(2, new MinionSwarmFormationConfiguration
        {
            NumberOfMinionsPerArea = 34,
            SpawningRate = 0.6f,
            SpawningAreas = new[] { SpawningAreas.WideLowerSide, SpawningAreas.WideUpperSide },
            EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig,
            EnemySubModel = Models.EnemySubModel.Miner
        })
        {
        }
    }
}
