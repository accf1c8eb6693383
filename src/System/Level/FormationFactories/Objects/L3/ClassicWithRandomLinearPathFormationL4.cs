/*
 * Sets up a random-linear-path formation of 50 Simple enemies of sub-model Classic. They spawn 0.3
 * apart with target speed 5 and use the level four-point-five firing configuration. The base class
 * receives 6 and false and does all the building.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Modules.Weapons;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{

    public class ClassicWithRandomLinearPathFormationL4 : SpacecraftsWithRandomLinearPathFormationBase
    {

        public ClassicWithRandomLinearPathFormationL4() : base(6, false)
        {
            // Runs after the base constructor and replaces FormationConfiguration with these
            // values.
            FormationConfiguration = new FormationConfiguration()
            {
                Count = 50,
                EnemyModel = EnemyModel.Simple,
                EnemySubModel = EnemySubModel.Classic,
                TargetSpeed = 5,
                SpawnInterval = 0.3f,
                EnemyFiringConfiguration = FormationConfiguration.LevelFourPointFiveFiringConfig
            };
        }
    }
}
