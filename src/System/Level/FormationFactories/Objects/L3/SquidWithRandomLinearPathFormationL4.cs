/*
 * Sets up 40 Simple Vomiter enemies on random linear paths at target speed 2.5, spawned 0.6 apart.
 * Firing uses FireAfter1Fire1StopFiring, and the base receives 4 and false.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Models;
namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{

    public class SquidWithRandomLinearPathFormationL4 : SpacecraftsWithRandomLinearPathFormationBase
    {

        public SquidWithRandomLinearPathFormationL4() : base(4, false)
        {
            FormationConfiguration = new FormationConfiguration()
            {
                Count = 40,
                EnemyModel = EnemyModel.Simple,
                EnemySubModel = EnemySubModel.Vomiter,
                TargetSpeed = 2.5f,
                SpawnInterval = 0.6f,
                EnemyFiringConfiguration = FormationConfiguration.FireAfter1Fire1StopFiring
            };
        }
    }
}
