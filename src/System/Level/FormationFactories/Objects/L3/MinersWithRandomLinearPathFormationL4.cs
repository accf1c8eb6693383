/*
 * Sets up 50 Simple Miner enemies on random linear paths, 0.3 apart at target speed 5. It matches
 * the L3 miner variant except for base arguments 4 and false and the level four-point-five firing
 * configuration.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class MinersWithRandomLinearPathFormationL4 : SpacecraftsWithRandomLinearPathFormationBase
    {
        public MinersWithRandomLinearPathFormationL4() : base(4, false)
        {
            FormationConfiguration = new FormationConfiguration()
            {
                Count = 50,
                EnemyModel = EnemyModel.Simple,
                EnemySubModel = EnemySubModel.Miner,
                TargetSpeed = 5,
                SpawnInterval = 0.3f,
                EnemyFiringConfiguration = FormationConfiguration.LevelFourPointFiveFiringConfig
            };
        }
    }
}
