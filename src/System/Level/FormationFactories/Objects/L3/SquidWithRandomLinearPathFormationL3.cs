/*
 * Sets up a random-linear-path formation of 40 Simple Vomiter enemies. They move slowly at target
 * speed 2.5 and spawn 0.5 apart. Firing uses the level four-point-six configuration, and the base
 * receives 3 and false.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{
    public class SquidWithRandomLinearPathFormationL3 : SpacecraftsWithRandomLinearPathFormationBase
    {

        public SquidWithRandomLinearPathFormationL3() : base(3, false)
        {
            FormationConfiguration = new FormationConfiguration()
            {
                Count = 40,
                EnemyModel = EnemyModel.Simple,
                EnemySubModel = EnemySubModel.Vomiter,
                TargetSpeed = 2.5f,
                SpawnInterval = 0.5f,
                EnemyFiringConfiguration = FormationConfiguration.LevelFourPointSixFiringConfig
            };
        }
    }
}
