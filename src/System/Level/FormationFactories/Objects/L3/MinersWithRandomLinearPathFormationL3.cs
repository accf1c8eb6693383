/*
 * Sets up a random-linear-path formation of 50 Simple Miner enemies. They spawn 0.3 apart at
 * target speed 5 and use the level-four firing configuration. The base gets 3 and false and does
 * the spawning.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class MinersWithRandomLinearPathFormationL3:SpacecraftsWithRandomLinearPathFormationBase
    {
        public MinersWithRandomLinearPathFormationL3():base(3, false)
        {
            FormationConfiguration = new FormationConfiguration()
            {
                Count = 50,
                EnemyModel = EnemyModel.Simple,
                EnemySubModel = EnemySubModel.Miner,
                TargetSpeed = 5,
                SpawnInterval = 0.3f,
                EnemyFiringConfiguration = FormationConfiguration.LevelFourFiringConfig
            };
        }
    }
}
