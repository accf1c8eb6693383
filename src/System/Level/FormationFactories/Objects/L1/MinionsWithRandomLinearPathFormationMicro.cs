/*
 * Configures a five-minion variant of MinionsWithRandomLinearPathFormation for the random linear
 * path base. It keeps that type's model, speed, interval and level-one firing setup. It passes
 * FormationHelpers.NoLevel where the full variant passes level 1.
 */
using Assets.Scripts.System.Factories;
using Assets.Scripts.System.Level.Model;
using Assets.Scripts.System.Models;
using Assets.Scripts.System.Models.Spacecraft;
using Assets.Scripts.System.Modules.Weapons;
using Assets.Scripts.System.Pathing;
using Assets.Scripts.Unity.Helpers;
using strange.extensions.context.api;
using UnityEngine;

namespace Assets.Scripts.System.Level.FormationFactories.Objects.L1
{
    public class MinionsWithRandomLinearPathFormationMicro : SpacecraftsWithRandomLinearPathFormationBase
    {
        /// <summary>
        /// FormationHelpers.NoLevel replaces the 1 used by the fifteen-minion variant. The false
        /// second argument is the same in both.
        /// </summary>
        public MinionsWithRandomLinearPathFormationMicro()
            : base(FormationHelpers.NoLevel, false) 
        {

            // Count 5 is the only difference from the fifteen-minion configuration, so change both
            // variants together if they should stay matched.
            var config = new FormationConfiguration
                         {
                             Count = 5
                             ,
                             EnemyModel = EnemyModel.Simple
                             ,
                             EnemySubModel = EnemySubModel.Minion
                             ,
                             TargetSpeed = 4
                             ,
                             SpawnInterval = 0.3f
                             ,
                             EnemyFiringConfiguration = FormationConfiguration.LevelOneFiringConfig
                         };
            // The base constructor has finished by this point, so the assignment overrides
            // anything it left in FormationConfiguration.
            FormationConfiguration = config;
        }
    }
}
