/*
 * Configures a light minion swarm from both wide sides, 34 per area at SpawningRate 0.6, firing
 * with LevelTwoFiringConfig. The first base argument is FormationHelpers.NoLevel.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class HorizontalMinionSwarmFormationLight : HorizontalMinionSwarmFormationBase
    {
        public HorizontalMinionSwarmFormationLight() : base(FormationHelpers.NoLevel, new MinionSwarmFormationConfiguration
        {
            NumberOfMinionsPerArea = 34,
            SpawningRate = 0.6f,
            SpawningAreas = new []
            {
                SpawningAreas.WideRightSide,
                SpawningAreas.WideLeftSide,
            },
            EnemyFiringConfiguration =
                Model.FormationConfiguration.LevelTwoFiringConfig
        })
        {
        }
    }
}
