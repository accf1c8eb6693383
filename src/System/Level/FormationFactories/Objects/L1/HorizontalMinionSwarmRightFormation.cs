/*
 * Configures a minion swarm from the wide right side only, 50 per area at SpawningRate 0.4. It
 * fires with LevelTwoFiringConfig and passes FormationHelpers.NoLevel.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class HorizontalMinionSwarmRightFormation: HorizontalMinionSwarmFormationBase
    {
        public HorizontalMinionSwarmRightFormation() : base(FormationHelpers.NoLevel, new MinionSwarmFormationConfiguration
        {
            NumberOfMinionsPerArea = 50,
            SpawningRate = 0.4f,
            SpawningAreas = new []
            {
                SpawningAreas.WideRightSide,
            },
            EnemyFiringConfiguration =
                Model.FormationConfiguration.LevelTwoFiringConfig
        })
        {
        }
    }
}
