/*
 * Configures a level-1 formation of fifteen Simple-model minions for the random linear path base.
 * The constructor builds a FormationConfiguration and stores it in the inherited
 * FormationConfiguration property. It uses the level-one firing setup, unlike the miner and squid
 * variants, which use level four.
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
    public class MinionsWithRandomLinearPathFormation : SpacecraftsWithRandomLinearPathFormationBase
    {
        /// <summary>
        /// Passes 1 and false to the base constructor, the same pair the other full-size random
        /// linear path formations here use.
        /// </summary>
        public MinionsWithRandomLinearPathFormation()
            : base(1, false) 
        {

            // Fifteen minions at target speed 4, spaced by a 0.3 spawn interval. They use the
            // level-one firing setup.
            var config = new FormationConfiguration
                         {
                             Count = 15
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
            // This runs after the base constructor, so it replaces whatever the base stored in the
            // property.
            FormationConfiguration = config;
        }

        
    }
}
