/*
 * Feeds the ramping minion swarm base 50 minions per area from the wide right side at SpawningRate
 * 0.4 with LevelOneFiringConfig. These are the same numbers as
 * HorizontalRightMinionSwarmFormation; only the base class differs.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class HorizontalRampMinionSwarmFormation : HorizontalRampingMinionSwarmFormationBase
    {
        public HorizontalRampMinionSwarmFormation() : base(1, new MinionSwarmFormationConfiguration
        {
            NumberOfMinionsPerArea = 50,
            SpawningRate = 0.4f,
            SpawningAreas = new []
            {
                SpawningAreas.WideRightSide,
            },
            EnemyFiringConfiguration =
                Model.FormationConfiguration.LevelOneFiringConfig
        })
        {
        }
    }
}
