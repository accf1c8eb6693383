/*
 * Sets up a debris formation of 50 DesertedDebris units with TargetSpeed 5 and SpawnInterval 0.3.
 * The random linear path is left to the base class, which receives 1 as its first argument.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class DebrisWithRandomPathFormation : DebrisWithRandomLinearPathFormationBase
    {
        public DebrisWithRandomPathFormation() : base(1)
        {
            FormationConfiguration = new FormationConfiguration
            {
                Count = 50,
                EnemySubModel = EnemySubModel.DesertedDebris,
                TargetSpeed = 5,
                SpawnInterval = 0.3f
            };
        }
    }
}
