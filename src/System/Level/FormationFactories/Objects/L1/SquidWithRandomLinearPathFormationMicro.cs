/*
 * Configures a five-enemy variant of SquidWithRandomLinearPathFormation for the random linear path
 * base. It keeps the Vomiter sub-model, target speed 2, interval and level-four firing setup. It
 * passes FormationHelpers.NoLevel where the full variant passes 1.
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
    public class SquidWithRandomLinearPathFormationMicro : SpacecraftsWithRandomLinearPathFormationBase
    {
        /// <summary>
        /// FormationHelpers.NoLevel replaces the level 1 of the twenty-enemy variant. The false
        /// argument is unchanged.
        /// </summary>
        public SquidWithRandomLinearPathFormationMicro()
            : base(FormationHelpers.NoLevel, false) 
        {

            // Count 5 is the only value that differs from the twenty-enemy configuration. Keep the
            // other fields aligned if both variants should match.
            var config = new FormationConfiguration
                         {
                             Count = 5
                             ,
                             EnemyModel = EnemyModel.Simple
                             ,
                             EnemySubModel = EnemySubModel.Vomiter
                             ,
                             TargetSpeed = 2
                             ,
                             SpawnInterval = 0.3f
                             ,
                             EnemyFiringConfiguration = FormationConfiguration.LevelFourFiringConfig
                         };
            // The base constructor has already run, so this assignment replaces any value it left
            // in FormationConfiguration.
            FormationConfiguration = config;
        }
    }
}
