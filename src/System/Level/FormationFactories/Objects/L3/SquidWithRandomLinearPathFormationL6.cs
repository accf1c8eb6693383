/*
 * Sets up 40 Simple Vomiter enemies on random linear paths at target speed 2.5, spawned 0.6 apart.
 * Firing uses FireForHalfSecondRest1SecondSingle, and the base receives 6 and true.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Models;
namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{

    public class SquidWithRandomLinearPathFormationL6 : SpacecraftsWithRandomLinearPathFormationBase
    {

        public SquidWithRandomLinearPathFormationL6() : base(6, true)
        {
            FormationConfiguration = new FormationConfiguration()
            {
                Count = 40,
                EnemyModel = EnemyModel.Simple,
                EnemySubModel = EnemySubModel.Vomiter,
                TargetSpeed = 2.5f,
                SpawnInterval = 0.6f,
                EnemyFiringConfiguration = FormationConfiguration.FireForHalfSecondRest1SecondSingle
            };
        }
    }
}
