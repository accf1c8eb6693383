/*
 * Sets up the random-linear-path debris formation with forty deserted debris pieces at a spawn
 * interval of 0.2.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.Unity.Helpers;

namespace Assets.Scripts.System.Level.FormationFactories
{
    public class DebrisWithRandomPathL3Formation : DebrisWithRandomLinearPathFormationBase
    {
        public DebrisWithRandomPathL3Formation() : base(FormationHelpers.NoLevel)
        {
            // EnemyModel is not set here, so the base falls back to Debris if it is still None.
            Configuration = new FormationConfiguration
                {
                    Count = 40,
                    EnemySubModel = EnemySubModel.DesertedDebris,
                    TargetSpeed = 4.5f,
                    SpawnInterval = .2f
                };
        }
    }
}
