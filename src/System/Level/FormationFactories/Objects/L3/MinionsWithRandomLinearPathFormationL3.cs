/*
 * Sets up a random-linear-path formation of 60 Simple Minion enemies. They spawn 0.6 apart at
 * target speed 5 with level-two firing. The base receives 3 and false; the configuration is
 * assigned after the base constructor runs.
 */
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.System.Models;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L3
{

    public class MinionsWithRandomLinearPathFormationL3 : SpacecraftsWithRandomLinearPathFormationBase
    {
        public MinionsWithRandomLinearPathFormationL3() : base(3, false)
        {
            FormationConfiguration = new FormationConfiguration()
            {
                Count = 60,
                EnemyModel = EnemyModel.Simple,
                EnemySubModel = EnemySubModel.Minion,
                TargetSpeed = 5,
                SpawnInterval = 0.6f,
                EnemyFiringConfiguration = FormationConfiguration.LevelTwoFiringConfig
            };
        }
    }
}
