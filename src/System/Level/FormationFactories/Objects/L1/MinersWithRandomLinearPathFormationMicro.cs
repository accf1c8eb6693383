/*
 * Configures a five-miner variant of MinersWithRandomLinearPathFormation for the same random
 * linear path base. Model, sub-model, speed, interval and firing setup are the same. It passes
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
    public class MinersWithRandomLinearPathFormationMicro : SpacecraftsWithRandomLinearPathFormationBase
    {
        /// <summary>
        /// FormationHelpers.NoLevel takes the place of the 1 used by the twenty-miner variant. The
        /// vertical Light swarms that the L1 composites inject also pass it.
        /// </summary>
        public MinersWithRandomLinearPathFormationMicro()
            : base(FormationHelpers.NoLevel, false) 
        {

            // Count 5 is the only value that differs from the twenty-miner configuration. Keep the
            // other fields in step if the two variants should stay matched.
            var config = new FormationConfiguration
                         {
                             Count = 5
                             ,
                             EnemyModel = EnemyModel.Simple
                             ,
                             EnemySubModel = EnemySubModel.Miner
                             ,
                             TargetSpeed = 4
                             ,
                             SpawnInterval = 0.3f
                             ,
                             EnemyFiringConfiguration = FormationConfiguration.LevelFourFiringConfig
                         };
            // The base constructor has already run at this point, so this assignment overrides
            // anything the base stored in FormationConfiguration.
            FormationConfiguration = config;
        }
    }
}
