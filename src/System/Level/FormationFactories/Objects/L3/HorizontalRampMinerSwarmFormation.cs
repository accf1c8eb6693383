/*
 * Configures a horizontal ramping swarm of Miner enemies: 30 per area, spawning rate 0.4, only
 * from the wide left side, with level-one firing. All behaviour comes from
 * HorizontalRampingMinionSwarmFormationBase, which receives 3 and this configuration.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class HorizontalRampMinerSwarmFormation:HorizontalRampingMinionSwarmFormationBase
    {
        public HorizontalRampMinerSwarmFormation():base(3,new MinionSwarmFormationConfiguration
        {
            NumberOfMinionsPerArea = 30,
            SpawningRate = 0.4f,
            SpawningAreas = new[] { SpawningAreas.WideLeftSide},
            EnemyFiringConfiguration = FormationConfiguration.LevelOneFiringConfig,
            EnemySubModel = EnemySubModel.Miner
        })
        {

        }
    }
}
