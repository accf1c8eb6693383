/*
 * Right-side minion swarm with 50 per area at SpawningRate 0.4. Compared with
 * HorizontalMinionSwarmRightFormation, it passes 1 instead of NoLevel and uses
 * LevelOneFiringConfig instead of LevelTwoFiringConfig.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class HorizontalRightMinionSwarmFormation : HorizontalMinionSwarmFormationBase
    {
        public HorizontalRightMinionSwarmFormation() : base(1, new MinionSwarmFormationConfiguration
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
