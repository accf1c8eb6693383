/*
 * Sets up 60 Simple Minion enemies on random linear paths, 0.6 apart, with level-two firing. It
 * differs from the L3 minion variant by a lower target speed of 4 and by base arguments 5 and
 * true.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Models;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{

    public class MinionsWithRandomLinearPathFormationL5 : SpacecraftsWithRandomLinearPathFormationBase
    {
        public MinionsWithRandomLinearPathFormationL5() : base(5, true)
        {
            FormationConfiguration = new FormationConfiguration()
            {
                Count = 60,
                EnemyModel = EnemyModel.Simple,
                EnemySubModel = EnemySubModel.Minion,
                TargetSpeed = 4,
                SpawnInterval = 0.6f,
                EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig
            };
        }
    }
}
